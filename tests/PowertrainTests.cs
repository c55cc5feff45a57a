/*
 * Drives the powertrain simulator in scene 2, reached by clicking Main_enger in the showroom, by
 * holding on-screen pedals and buttons, and checks speed, battery, mode and dial readouts. Later
 * tests connect with two BLBL clicks, feed car readings through the host's bt and btlist commands,
 * and check the dashboard and the activity calls the Bluetooth button makes.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class PowertrainTests
{
	static UI_Power Power { get { return Script<UI_Power>(); } }
	/// <summary>
	/// The needle angle is the z Euler angle of the dial's local rotation, which runs from 0 to
	/// 360.
	/// </summary>
	static float Turn(string name) { return Find(name).transform.localRotation.eulerAngles.z; }

	static Play Scene2()
	{
		Play p = new Play();
		p.Run("click Main_enger");
		return p;
	}

	[Fact]
	public void HoldingTheAcceleratorDrivesInElectricModeAndReleasingCoasts()
	{
		Play p = Scene2();
		p.Press("UI_push", 120);
		// Holding for 120 frames, two seconds, gives 20, so 1/6 a frame; releasing coasts at 1/6 a
		// frame too, so the release frame plus 60 more leaves 20 - 61/6 ≈ 9.83.
		Assert.Equal(20, Power.Speed, 2);
		Assert.Equal("20", Text("W1"));
		Assert.Equal(342.5f, Turn("watchPoint_1"), 2);
		Assert.Equal("纯电动驱动", Text("PowerType"));
		Assert.True(On("SOD_d1") && On("SOD_a2") && !On("SOD_c1") && On("UI_push_hi"));
		Assert.True(Power.SOC < 50);
		Assert.Equal(Mathf.Round(Power.SOC) + "%", Text("W3"));
		Assert.NotEqual(0, Turn("wheel_a"));
		// Engine sound pitch is expected at speed/75 + 0.5, about 0.767 at 20.
		Assert.Equal(20 / 75f + 0.5f, Script<ScenesSwitch>().music_s_2.pitch, 3);
		p.Release();
		Assert.Equal("滑行回馈", Text("PowerType"));
		Assert.False(On("UI_push_hi"));
		p.Frames(60);
		Assert.Equal(20 - 61 / 6f, Power.Speed, 2);
	}

	static Touch Finger(TouchPhase phase, Vector3 at) { return new Touch { phase = phase, position = at }; }

	[Fact]
	public void TheAcceleratorLetsGoWhenItsFingerLiftsBesideASecondOneOrIsCancelled()
	{
		Play p = Scene2();
		Vector3 push = p.host.PointOf("UI_push").Value, other = new Vector3(900, 600, 0);
		// Two endings: the pedal finger lifts while a second finger stays down, or the touch is
		// cancelled; each must stop the push and let the car slow.
		Touch[][][] endings = {
			new[] { new[] { Finger(TouchPhase.Stationary, push), Finger(TouchPhase.Began, other) }, new[] { Finger(TouchPhase.Ended, push), Finger(TouchPhase.Stationary, other) } },
			new[] { new[] { Finger(TouchPhase.Canceled, push) } },
		};
		foreach (Touch[][] ending in endings)
		{
			Input.touches = new[] { Finger(TouchPhase.Began, push) };
			p.Frames(1);
			Input.touches = new[] { Finger(TouchPhase.Stationary, push) };
			p.Frames(60);
			Assert.True(Power.Push);
			foreach (Touch[] touches in ending) { Input.touches = touches; p.Frames(1); }
			Input.touches = new Touch[0];
			float speed = Power.Speed;
			p.Frames(30);
			Assert.False(Power.Push || On("UI_push_hi"));
			Assert.True(Power.Speed < speed);
		}
	}

	[Fact]
	public void TopSpeedIs145InElectricAnd185InHybridMode()
	{
		Play p = Scene2();
		p.Press("UI_push", 1000);
		Assert.InRange(Power.Speed, 145, 151);
		p.Release();
		p.Run("click UI_HEV");
		Assert.True(Power.HEV && On("UI_HEV") && !On("UI_EV"));
		p.Press("UI_push", 600);
		Assert.InRange(Power.Speed, 185, 191);
	}

	[Fact]
	public void BrakingSlowsFiveTimesFasterThanCoastingAndSportThreeTimesFaster()
	{
		Play p = Scene2();
		p.Press("UI_push", 360);
		p.Release();
		float speed = Power.Speed;
		p.Press("UI_brake", 30);
		// Braking for 30 frames removes 25, 5/6 a frame or five times coasting; in sport, 60
		// frames of pedal add 30, 1/2 a frame or three times the eco rate.
		Assert.Equal(speed - 25, Power.Speed, 1);
		Assert.Equal("制动回馈", Text("PowerType"));
		p.Release();

		p.Run("click UI_Switch");
		Assert.True(On("UI_SP") && !On("UI_ECO"));
		Assert.Equal(3, Power.ECO_Sport);
		speed = Power.Speed;
		p.Press("UI_push", 60);
		Assert.Equal(speed + 30, Power.Speed, 1);
		p.Release();
		p.Run("click UI_Switch");
		Assert.True(On("UI_ECO") && !On("UI_SP"));
		Assert.Equal(1, Power.ECO_Sport);
	}

	[Fact]
	public void CruiseHoldsTheSpeedAndAnswersOnlyBetween40And120()
	{
		Play p = Scene2();
		Assert.True(On("UI_H_no"));
		// Below 40 the cruise button can't be clicked; 300 frames at 1/6 reach 50, the cover
		// UI_H_no hides, and cruise holds 50 over two seconds.
		Assert.Contains("no camera shows UI_H", p.Run("click UI_H"));
		p.Press("UI_push", 300);
		p.Release();
		Assert.False(On("UI_H_no"));
		p.Run("click UI_H\nwait 2");
		Assert.Equal(50, Power.Speed, 0);
		Assert.Equal("定速巡航", Text("PowerType"));
		Assert.True(On("UI_H"));
	}

	[Fact]
	public void BatteryButtonsAndLowBatteryRules()
	{
		Play p = Scene2();
		p.Press("UI_pps_1", 30);
		Assert.True(Power.SOC > 80);
		p.Release();
		p.Press("UI_pps_2", 30);
		Assert.True(Power.SOC < 50);
		p.Release();

		// SOC 15 is expected to force hybrid mode on the next frame; at 3 the car falls from 100
		// to under 5 within 30 frames.
		Power.SOC = 15;
		p.Frames(1);
		Assert.True(Power.HEV && !Power.EV && On("UI_HEV"));
		Power.SOC = 3;
		Power.Speed = 100;
		p.Frames(30);
		Assert.True(Power.Speed < 5);
		Assert.Equal("电力不足", Text("PowerType"));
	}

	[Fact]
	public void TheSimulatorAnswersOnlyInScene2AndNotWhileTheCarIsConnected()
	{
		Play p = new Play();
		Power.Speed = 30;
		p.Frames(10);
		// Outside scene 2 a set speed is left alone, and once connected the battery button leaves
		// SOC unchanged.
		Assert.Equal(30, Power.Speed);
		p.Run("click Main_enger\nclick BLBL\nclick BLBL");
		Power.SOC = 50;
		p.Press("UI_pps_1", 30);
		Assert.Equal(50, Power.SOC);
	}

	[Fact]
	public void LiveDataFromTheCarFillsTheDashboard()
	{
		Play p = Scene2();
		p.Run("click BLBL\nclick BLBL\nbt 车速=85.3|电池组当前容量指数=64|平均电耗=20.5|油门深度=30%|制动深度=0%|整车能量状态=纯电动驱动|整车工作模式=HEV|整车运行模式=Motile");
		Assert.Equal("85", Text("W1"));
		// Speed 85 puts the first needle at 286 degrees, against 342.5 at 20; consumption 20.5
		// shows as 20 and sets the second needle to 338.
		Assert.Equal(286, Turn("watchPoint_1"), 2);
		Assert.Equal("64%", Text("W3"));
		Assert.Equal("20", Text("W2"));
		Assert.Equal(338, Turn("watchPoint_2"), 2);
		Assert.True(On("UI_push_hi") && !On("UI_brake_hi"));
		Assert.True(On("SOD_d1") && On("SOD_a2") && !On("SOD_c1"));
		Assert.Equal("纯电动驱动", Text("mmddd"));
		Assert.True(On("UI_HEV") && !On("UI_EV") && Power.HEV && !Power.EV);
		Assert.True(On("UI_SP") && !On("UI_ECO") && Power.Sport);
		Assert.Equal(3, Power.ECO_Sport);

		p.Run("bt 整车能量状态=无显示|整车工作模式=Fuel|整车运行模式=Economical|状态=已连接：OBD");
		Assert.Equal("", Text("mmddd"));
		Assert.False(On("SOD_d1") || On("SOD_a2"));
		// The second message switches to EV and economy, blanks the energy text and flow arrows,
		// and keeps only the status text before the colon.
		Assert.True(On("UI_EV") && Power.EV && On("UI_ECO") && Power.ECO_Sport == 1);
		Assert.Equal("已连接", Text("mmdd"));
	}

	[Fact]
	public void LiveDataRulesForNumbersStatesAndFlowPatterns()
	{
		Play p = Scene2();
		p.Run("click BLBL\nclick BLBL");
		// Each pair is a speed reading and the text W1 is expected to show; 5.5 shows 5 and 120.9
		// shows 120.
		string[][] speeds = { new[] { "5.5", "5" }, new[] { "120.9", "120" }, new[] { "85", "0" } };
		foreach (string[] s in speeds)
		{
			p.Run("bt 车速=" + s[0]);
			Assert.Equal(s[1], Text("W1"));
		}
		p.Run("bt 平均电耗=7.9");
		Assert.Equal("7", Text("W2"));
		p.Run("bt 制动深度=5%|油门深度=0%");
		Assert.True(On("UI_brake_hi") && !On("UI_push_hi"));
		p.Run("bt 整车能量状态=混合动力回馈");
		Assert.True(On("SOD_b1") && On("SOD_c1") && On("SOD_a1") && !On("SOD_d1"));
		p.Run("bt 整车能量状态=");
		Assert.True(On("SOD_b1") && !On("SOD_c1") && !On("SOD_a1"));
		p.Run("bt 状态=正在连接中：");
		Assert.Equal("正在连接中", Text("mmdd"));
		p.Run("bt 状态=蓝牙连接失败：");
		Assert.Equal("蓝牙连接失败", Text("mmdd"));
		p.Run("bt 状态=其他");
		Assert.Equal("", Text("mmdd"));
	}

	[Fact]
	public void AReadingWithoutEqualsStopsTheRestOfItsMessageAndIsLogged()
	{
		Play p = Scene2();
		StringWriter log = new StringWriter();
		Engine.log = log;
		// The reading without an equals sign throws inside the message handling: the battery value
		// before it is applied, the speed after it is not, and the one exception is logged.
		p.Run("click BLBL\nclick BLBL\nbt 电池组当前容量指数=70|broken|车速=12.5");
		Assert.Equal("70%", Text("W3"));
		Assert.Equal("0", Text("W1"));
		Assert.Equal(1, Engine.exceptions);
		Assert.Contains("IndexOutOfRangeException", log.ToString());
		p.Run("btlist dev1|dev2|");
		// The device list splits on the bar into one name per line.
		Assert.Equal("dev1\ndev2\n", Script<HeiLy>().blLists);
	}

	[Fact]
	public void TheBluetoothButtonFindsConnectsAndDisconnects()
	{
		Play p = Scene2();
		Assert.Contains("activity: initBluetooth()", p.Run("click BLBL"));
		Assert.True(On("BLBL_b") && !On("BLBL_c"));
		Assert.Contains("activity: connectBluetooth(0)", p.Run("click BLBL"));
		Assert.True(On("BLBL_c"));
		// While connected the pedal colliders are off; disconnecting turns them back on and blanks
		// the energy text.
		Assert.False(Find("UI_push").collider.enabled || Find("UI_brake").collider.enabled);
		p.Run("bt 整车能量状态=纯电动驱动");
		Assert.Equal("纯电动驱动", Text("mmddd"));
		Assert.Contains("activity: disConnect()", p.Run("click BLBL"));
		Assert.False(On("BLBL_b") || On("BLBL_c"));
		Assert.True(Find("UI_push").collider.enabled && Find("UI_brake").collider.enabled);
		Assert.Equal("", Text("mmddd"));
	}
}
