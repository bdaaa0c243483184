/*
 * Drives the program in-process through redirected console input and checks the printed screen
 * lines: the camera's field of view or orthographic size as two fingers pinch, the models' scale
 * and pinchscale state, the light, and which view shows an image of what size, or none. Run joins
 * the lines with newlines, so once they run out ReadLine gives null and Main returns.
 */
using System;
using System.IO;
using Xunit;

// The scene and the console are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program on its own scene, types its commands (and the device's answers) and
// reads the screen lines that it prints: the first is the scene as it starts, then one a command.
public class SceneTests
{
	/// <summary>
	/// The three views with no texture, up to the bar before the camera part.
	/// </summary>
	const string NoViews = "CanvasImageLoad/ImageView none | Canvas/ImageFromGalleryWithCrop none | Canvas/ImageFromCameraShotWithCrop none |";

	static string[] Run(params string[] input)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", input) + "\n"));
		Console.SetOut(output);
		Program.Main();
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void PinchZoomChangesThePerspectiveFieldOfViewWithinItsLimits()
	{
		// Narrowing from 100 to 80 takes the default 60 to 70; "on" leaves 70 because the fingers
		// stay put; and 1000 and 0 apart reach the limits 0.1 and 179.9.
		string[] lines = Run("touch 0 0 100 0", "touch 0 0 80 0", "on", "touch 0 0 1000 0", "touch 0 0 0 0");
		Assert.Contains("| fieldOfView 70 |", lines[2]);
		Assert.Contains("| fieldOfView 70 |", lines[3]);
		Assert.Contains("| fieldOfView 0.1 |", lines[4]);
		Assert.Contains("| fieldOfView 179.9 |", lines[5]);
	}

	[Fact]
	public void PinchZoomChangesTheOrthographicSizeDownToItsLimit()
	{
		// From the default 5, narrowing from 100 to 90 gives 10, and widening to 200 reaches 0.1.
		string[] lines = Run("ortho", "touch 0 0 100 0", "touch 0 0 90 0", "touch 0 0 200 0");
		Assert.Contains("| orthographicSize 10 |", lines[3]);
		Assert.Contains("| orthographicSize 0.1 |", lines[4]);
	}

	[Fact]
	public void PinchScaleScalesByTheFingersDistance()
	{
		// Widening from 100 to 150 scales by 150/100 = 1.5.
		string[] lines = Run("enable scale", "press ModelA", "touch 0 0 100 0", "touch 0 0 150 0");
		Assert.Contains("| ModelA scale (1.5, 1.5, 1.5) pinchscale on |", lines[4]);
	}

	[Fact]
	public void PinchScaleTakesANewBaselineWhenTheSecondFingerLandsAgain()
	{
		// After the lift, 300 apart begins anew and keeps 1.5; closing to 150 gives 1.5 × 150/300
		// = 0.75.
		string[] lines = Run("enable scale", "press ModelA", "touch 0 0 100 0", "touch 0 0 150 0", "touch", "touch 0 0 300 0", "touch 0 0 150 0");
		Assert.Contains("| ModelA scale (1.5, 1.5, 1.5) pinchscale on |", lines[6]);
		Assert.Contains("| ModelA scale (0.75, 0.75, 0.75) pinchscale on |", lines[7]);
	}

	[Fact]
	public void LightButtonsTurnTheLightOffAndOn()
	{
		string[] lines = Run("off", "on");
		Assert.EndsWith("| light off", lines[1]);
		Assert.EndsWith("| light on", lines[2]);
	}

	[Fact]
	public void ModelsScaleOnlyWhilePressedOnceTheirButtonsAreClicked()
	{
		string[] lines = Run("enable scale", "press ModelA", "release ModelA", "add scale", "press ModelB");
		Assert.Contains("| ModelA scale (1, 1, 1) pinchscale on |", lines[2]);
		Assert.Contains("| ModelA scale (1, 1, 1) pinchscale off |", lines[3]);
		Assert.Contains("| ModelB scale (1, 1, 1) pinchscale on |", lines[5]);
	}

	[Theory]
	[InlineData("camera", "camera shot (", "images/photo.jpg", "CanvasImageLoad/ImageView 40x30 |")]
	[InlineData("camera crop", "camera shot, cropped", "images/photo.png", "| Canvas/ImageFromCameraShotWithCrop 32x24 |")]
	[InlineData("gallery", "gallery pick (", "images/photo.png", "CanvasImageLoad/ImageView 32x24 |")]
	[InlineData("gallery crop", "gallery pick, cropped", "images/photo.jpg", "| Canvas/ImageFromGalleryWithCrop 40x30 |")]
	public void TheDevicesImageIsShownOnItsView(string command, string asked, string file, string shown)
	{
		// The file line answers the device prompt printed as lines[1] and is not a command for
		// Main.
		string[] lines = Run(command, file);
		Assert.Contains("Device: the image file of the " + asked, lines[1]);
		Assert.Contains(shown, lines[^1]);
	}

	// The device's files may be read-only (only a user who is not root sees the difference).
	[Fact]
	public void AReadOnlyImageIsShown()
	{
		string file = Path.GetTempFileName();
		File.Copy("images/photo.png", file, true);
		File.SetUnixFileMode(file, UnixFileMode.UserRead | UnixFileMode.GroupRead | UnixFileMode.OtherRead);
		string[] lines = Run("gallery", file);
		// Deleted before the check, so a failing assertion still removes the file.
		File.Delete(file);
		Assert.Contains("CanvasImageLoad/ImageView 32x24 |", lines[^1]);
	}

	[Theory]
	[InlineData("camera", "", "Texture does not exist.")]
	[InlineData("camera crop", "images/tiny.png", "Texture is too short.")]
	[InlineData("gallery crop", "images/missing.png", "Texture does not exist.")]
	public void NoImageReachesAViewOnACancelATinyImageOrAMissingFile(string command, string file, string message)
	{
		string[] lines = Run(command, file);
		Assert.Contains(message, lines);
		Assert.StartsWith(NoViews, lines[^1]);
	}
}
