// The endless missions' part of "GameplayScene": the player stands in the scene, and RegionRandomizer turns on one of three
// regions, each a ProceduralMissionsManager with the player's places, its prop table (a blank placeholder a prop type, and
// the places it may stand) and a crowd of targets on their beat, as many as the next endless mission may ask for.
using System;
using System.Linq;
using UnityEngine;

static class EndlessScene
{
	public static void Regions(HudScript hud, GameObject player, RuntimeAnimatorController controller)
	{
		hud.EnemiesKilledUI = Build.Obj("EnemiesKilled", hud.hudItems.transform);
		hud.EnemiesKilledUI.SetActive(false);
		hud.KilledEnemies = Build.Text("Killed", hud.EnemiesKilledUI.transform);
		hud.TotalEnemies = Build.Text("TargetsToKill", hud.EnemiesKilledUI.transform);
		var randomizer = Build.Add<RegionRandomizer>("RegionRandomizer");
		int crowd = Math.Max(3, SingeltonBase<LevelInfoManager>.Instance.NumOfTargetsToBeDestroyed);
		var props = Enum.GetValues(typeof(PropTypes)).Cast<PropTypes>().Select(t => EngineHost.Prefab(Build.Obj(t.ToString(), null))).ToArray();
		randomizer.Regions = Enumerable.Range(0, 3).Select(r =>
		{
			var region = Build.Add<ProceduralMissionsManager>("Region" + (r + 1));
			region.gameObject.SetActive(false);
			region.FPSObject = player;
			region.FPSPositionsGO = Places("PlayerPlaces", region.transform, new Vector3(-3, 0, -10 * r), new Vector3(3, 0, -10 * r));
			region.Props = props.Select((prefab, t) => new PropsProperties { propType = (PropTypes)t, PropPrefab = prefab,
				RandomPointsGO = Places(prefab.name + "Places", region.transform, new Vector3(-20, 0, 40 + 5 * t), new Vector3(20, 0, 40 + 5 * t)) }).ToArray();
			for (int i = 0; i < crowd; i++)
				MissionScene.Character("target", i, crowd, controller, false).enemyPrefab.transform.SetParent(region.transform, true);
			return region;
		}).ToArray();
	}

	static GameObject Places(string name, Transform parent, params Vector3[] at)
	{
		var places = Build.Obj(name, parent);
		foreach (var p in at) Build.Add<Point>("Point", places.transform).transform.position = p;
		return places;
	}
}
