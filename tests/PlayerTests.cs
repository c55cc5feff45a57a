/*
 * Plays the showroom through the host's text commands and checks what it prints for fields,
 * objects and clicks, including the messages for commands it cannot carry out.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void ShowroomStartsHomeWithTrimAAndMainCarEntersScene1()
	{
		Play play = new Play();
		string shown = play.Run("field CameraRotation.scences\nfield CameraRotation.car_360\nshow mb_1\nclick Main_car\nfield CameraRotation.scences\nshow mb_1 mb_2");
		// Carriage returns are dropped so the multi-line match holds for either newline style.
		Assert.Contains("CameraRotation.scences = 0\nCameraRotation.car_360 = Inif_000_car_a\nmb_1 active renderer=on", shown.Replace("\r", ""));
		Assert.Contains("CameraRotation.scences = 1\nmb_1 active renderer=off", shown.Replace("\r", ""));
		Assert.Contains("mb_2 active renderer=on", shown);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void CommandsThatCannotBeCarriedOutSaySoAndPlayGoesOn()
	{
		Play play = new Play();
		// Each bad command gets its own message, and the last line still answers.
		string shown = play.Run("click Nothing\nclick mb_1\nfly away\nwait x\nfield CameraRotation.scences");
		Assert.Contains("no object Nothing", shown);
		Assert.Contains("no camera shows mb_1", shown);
		Assert.Contains("unknown command: fly", shown);
		Assert.Contains("can't do: wait x", shown);
		Assert.Contains("CameraRotation.scences = 0", shown);
	}
}
