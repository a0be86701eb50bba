// The host's part (stands in for the Unity scene file): builds the "map" scene, the objects that
// Map_ButtonCtrl, BGParent and MenuCtrl look up, and Map_ButtonCtrl's inspector sprite arrays.
using UnityEngine;
using UnityEngine.UI;
using static Player.Common;

namespace Player
{
	public static class MapScene
	{
		[Scene("map")]
		public static void Map()
		{
			Common.Basics();

			// Map_Parent is hidden while a menu is open
			GameObject mapp = new GameObject("Map_Parent");
			GameObject objp = Child(mapp, "Object_Parent");
			GameObject p = Child(objp, "P");
			p.AddComponent<SpriteRenderer>();
			Box(p, 0.16f);
			GameObject arrows = Child(p, "Arrow_Parent");
			string[] dirs = { "Right", "Up", "Left", "Down" };
			Vector3[] pos = { new Vector3(0.16f, 0f, 0f), new Vector3(0f, 0.16f, 0f), new Vector3(-0.16f, 0f, 0f), new Vector3(0f, -0.16f, 0f) };
			for (int i = 0; i < 4; i++)
			{
				GameObject a = Child(arrows, dirs[i]);
				a.transform.localPosition = pos[i];
				a.AddComponent<SpriteRenderer>();
				Box(a, 0.16f);
			}
			GameObject gear = Child(mapp, "Menu_Setting"); // the gear button
			gear.transform.position = new Vector3(1.84f, 1.04f, 0f);
			gear.AddComponent<SpriteRenderer>();
			Box(gear, 0.24f);
			for (int j = 0; j < 2; j++) // 1P, 2P: icon and drinks
			{
				GameObject ui = Child(mapp, "UI_" + j);
				SR(ui, "Icon");
				foreach (string n in new[] { "DrinkP", "DrinkS", "DeathGd" })
				{
					SR(SR(ui, n), "Icon");
				}
			}
			GameObject ui2 = Child(mapp, "UI_2"); // equipment gauges
			foreach (string n in new[] { "AtkUp", "DefUp", "PowSv", "SmaGd", "WpnPt", "StCase", "ChrCng" })
			{
				SR(ui2, n);
			}

			// map chips: BG_Field from mbackg_00, BG_Way from mbackg_01
			new GameObject("BG_Field").AddComponent<BGParent>().folder = 1;
			new GameObject("BG_Way").AddComponent<BGParent>().folder = 1;
			new GameObject("Map_Roll");
			new GameObject("MenuCtrl").AddComponent<Text>(); // how-to line
			new GameObject("Menu_Canvas");

			Map_ButtonCtrl ctrl = new GameObject("Map_ButtonCtrl").AddComponent<Map_ButtonCtrl>();
			ctrl.numberChr = Resources.LoadAll<Sprite>("Images/gui/number");     // [0] blank, [d+1] digit d
			ctrl.myiconChr = Resources.LoadAll<Sprite>("Images/mchara/myicon"); // [chara + side*4], [8] no 2P
			ctrl.aasChr = Resources.LoadAll<Sprite>("Images/mchara/aas");       // player icon by chara
			ctrl.arrowChr = Resources.LoadAll<Sprite>("Images/mchara/arrow");   // [chara*2 + i%2]
		}

		static void Box(GameObject go, float size)
		{
			go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		}
	}
}
