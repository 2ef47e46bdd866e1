/*
 * Presses the TakePhoto GUI button on Home, runs a frame, then reads the single PNG written under
 * persistentDataPath and checks its chunk layout and its size against the screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using static System.Buffers.Binary.BinaryPrimitives;
using static TestEnv;

public class PhotoTests
{
	[Fact]
	public void TakePhotoButtonPostsTheScreenAsPng()
	{
		StartHome("PP_TUTORIAL=1");
		Engine.PressGui("TakePhoto");
		Engine.Frame();

		byte[] png = File.ReadAllBytes(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Facebook"), "*.png").Single());
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
		Assert.Equal("IHDR", Encoding.ASCII.GetString(png, 12, 4));
		// IHDR data starts at byte 16: width, then height, each a big-endian 32-bit integer.
		Assert.Equal((Screen.width, Screen.height), (ReadInt32BigEndian(png.AsSpan(16)), ReadInt32BigEndian(png.AsSpan(20))));
		// The last chunk's type sits eight bytes before the end, ahead of its four-byte CRC.
		Assert.Equal("IEND", Encoding.ASCII.GetString(png, png.Length - 8, 4));
	}
}
