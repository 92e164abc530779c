using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	[Fact]
	public void TheCarTurnsGasBrakeArrowsTiltAndHandbrakeIntoItsInputs()
	{
		Level(GameMode.LapMode);
		Program.Tap("TapToPlayButton");
		LevelManager level = LevelManager.Instance;
		CarControl car = level.m_Car;
		level.ArrowPressed(true, 1);
		level.HandBrakePressed(true);
		Program.Run(0.1f);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, new[] { car.gearInput, car.motorInput, car.steerInput, car.handbrakeInput });
		level.ArrowPressed(false, 1);
		level.ArrowPressed(true, -1);
		level.HandBrakePressed(false);
		Program.Run(0.1f);
		Assert.Equal(new[] { -1f, 0f }, new[] { car.steerInput, car.handbrakeInput });

		level.SetCtrl(Control.GyroManual);
		level.ArrowPressed(false, -1);
		level.BrakePressed(true);
		Input.acceleration = new Vector3(0.1f, 0, 0);
		Program.Run(0.1f);
		Assert.Equal(new[] { -1f, 1f }, new[] { car.gearInput, car.motorInput });
		Assert.Equal(0.1f * GameManager.Instance.gyroSensitivity, car.steerInput, 4);
	}

	[Fact]
	public void SendInputGearsForwardReverseFromStandstillAndNeutral()
	{
		Level(GameMode.LapMode);
		CarControl car = LevelManager.Instance.m_Car;
		float[] Send(float v)
		{
			LevelManager.SendInput(car, false, v, 0);
			return new[] { car.gearInput, car.motorInput, car.brakeInput };
		}
		Assert.Equal(new[] { 1f, 1f, 0f }, Send(1));
		Assert.Equal(new[] { -1f, 1f, 0f }, Send(-1));
		Assert.Equal(new[] { 0f, 0f, 0f }, Send(0));
		car.rigidbody.velocity = car.transform.forward * 5;
		Assert.Equal(new[] { 1f, 0f, 1f }, Send(-1));
	}

	[Fact]
	public void EachControlModeSetsGasGyroAndItsHudControls()
	{
		Level(GameMode.LapMode);
		foreach(Control c in new[] { Control.Gyro, Control.GyroManual, Control.Manual, Control.Auto })
		{
			Control from = GameManager.Instance.ctrl;
			LevelManager.Instance.SetCtrl(c);
			Assert.Equal(c == Control.Auto || c == Control.Gyro, LevelManager.Instance.m_Car.gasPressed);
			Assert.Equal(c == Control.Gyro || c == Control.GyroManual, Input.gyro.enabled);
			Assert.True(!Built("Controls" + from).activeSelf && Built("Controls" + c).activeSelf);
		}
	}
}
