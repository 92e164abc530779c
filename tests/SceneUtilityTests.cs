using UnityEngine;
using Xunit;

public class SceneUtilityTests : GameTest
{
	[Fact]
	public void ResolutionMaterialsParticlesAndKeptObjects()
	{
		Menu();
		Camera cam = Built("MenuCamera").GetComponent<Camera>();
		cam.aspect = 4f / 3;
		Program.Run(0.1f);
		Assert.Equal(Resolutions.R4_3, GameManager.Instance.resolution);
		cam.aspect = 16f / 10;
		Program.Run(0.1f);
		Assert.Equal(Resolutions.R16_10, GameManager.Instance.resolution);

		PhysicMaterial dirt = new PhysicMaterial();
		GroundMaterial ground = new GroundMaterial { physicMaterial = dirt };
		GroundMaterialManager grounds = new GameObject("Ground").AddComponent<GroundMaterialManager>();
		grounds.groundMaterials = new[] { ground };
		Assert.Same(ground, grounds.GetGroundMaterial(dirt));
		Assert.Null(grounds.GetGroundMaterial(new PhysicMaterial()));

		GameObject[] dust = { new GameObject("Dust"), new GameObject("Smoke") };
		foreach(GameObject go in dust)
		{
			go.AddComponent<ParticleSystem>();
			go.AddComponent<AutoDestruct>().OnlyDeactivate = go.name == "Smoke";
		}
		Program.Run(0.5f);
		Assert.True(dust[0] && dust[1].activeSelf);
		Program.Run(1.5f);
		Assert.True(dust[0] == null && dust[1] && !dust[1].activeSelf);

		CarPrefabs cars = CarPrefabs.Instance;
		Application.LoadLevel("Menu");
		Program.Run(0.5f);
		GameObject[] copies = { Custom.CreateObject(Built("Managers")), Custom.CreateObject(Built("CarPrefabs")) };
		Program.Run(0.1f);
		Assert.True(copies[0] == null && copies[1] == null && cars);
		Assert.Same(cars, CarPrefabs.Instance);
	}
}
