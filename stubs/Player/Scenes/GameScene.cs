// The host's part (stands in for the Unity scene file): builds the "game" scene (the action stage), the objects
// that Game_WarpJudge, Game_StageInit, Game_FieldScrl, Game_MyCtrl, CharaTalk and the other stage scripts look
// up, and their inspector sprite arrays. Game_GetButton is created first: it updates first each frame.
using UnityEngine;
using UnityEngine.UI;
using static Player.Common;

namespace Player
{
	public static class GameScene
	{
		[Scene("game")]
		public static void Game()
		{
			new GameObject("Game_GetButton").AddComponent<Game_GetButton>();
			Common.Basics();

			// ScrollParent moves with the scroll; the fields, players and enemies are its direct children
			GameObject scroll = new GameObject("ScrollParent");
			Game_StageInit init = scroll.AddComponent<Game_StageInit>();
			init.bgChr = new Sprite[System.Enum.GetValues(typeof(Enum.BackGraphics)).Length]; // [(int)BackGraphics]
			for (int i = 0; i < init.bgChr.Length; i++)
			{
				init.bgChr[i] = Resources.Load<Sprite>("Images/gdistg/distg_" + i.ToString("D2"));
			}
			scroll.AddComponent<Game_FieldScrl>().lakeChr = Resources.LoadAll<Sprite>("Images/gdistg/lake"); // [(int)LakeNums]
			Game_WarpJudge wj = scroll.AddComponent<Game_WarpJudge>();
			wj.numberChr = Resources.LoadAll<Sprite>("Images/gui/number"); // [0] blank, [d+1] digit d
			wj.myiconChr = Resources.LoadAll<Sprite>("Images/gui/myicon"); // [chara + side*4]
			wj.myskillChr = Resources.LoadAll<Sprite>("Images/gui/myskill"); // normal, flash
			wj.boiconChr = Resources.LoadAll<Sprite>("Images/gui/boicon"); // [boss - 50]
			Child(scroll, "FieldParent").AddComponent<Game_FieldBorn>();
			Player<Game_MyCtrl_1P>(scroll, "My_1P");
			Player<Game_MyCtrl_2P>(scroll, "My_2P");
			Child(scroll, "EnemyParent").AddComponent<Game_EnemyBorn>();

			new GameObject("DistG").AddComponent<SpriteRenderer>(); // far background
			new GameObject("DistF").AddComponent<SpriteRenderer>(); // its colour filter
			new GameObject("Lake").AddComponent<SpriteRenderer>();

			// status panels; Game_WarpJudge.Start finds them active, then hides them
			for (int side = 0; side < 2; side++)
			{
				GameObject st = new GameObject("UI_" + (side * 4)); // life and skill gauges
				SR(st, "Icon");
				foreach (string n in new[] { "Life", "Skill" })
				{
					GameObject gauge = Child(st, n);
					SR(gauge, "L");
					SR(gauge, "N");
				}
				GameObject eq = new GameObject("UI_" + (side * 4 + 1)); // drinks, shown while paused
				foreach (string n in new[] { "DrinkP", "DrinkS", "DeathGd" })
				{
					SR(SR(eq, n), "Icon");
				}
				GameObject wait = Child(new GameObject("UI_" + (side * 4 + 2)), "Wait"); // re-join gauge
				SR(wait, "L");
				SR(wait, "N");
				GameObject join = new GameObject("UI_" + (side * 4 + 3)); // join prompt
				SR(join, "Icon");
				Child(Child(join, "Button"), "Join");
			}
			GameObject ui8 = new GameObject("UI_8"); // pause screen: lives, warps, medal, equipment
			SR(SR(ui8, "Zanki"), "0");
			GameObject warall = Child(ui8, "Warall");
			for (int i = 0; i < 3; i++)
			{
				SR(warall, i + "");
			}
			foreach (string n in new[] { "Medal", "AtkUp", "DefUp", "PowSv", "SmaGd", "WpnPt", "StCase", "ChrCng" })
			{
				SR(ui8, n);
			}
			GameObject ui9 = new GameObject("UI_9"); // boss gauge
			SR(ui9, "Icon");
			GameObject life = Child(ui9, "Life");
			SR(life, "L");
			SR(life, "N");

			// talk window: CharaTalk toggles Talk_Parent and Talk_Canvas
			GameObject talk = new GameObject("Talk_Parent");
			talk.AddComponent<CharaTalk>();
			Child(talk, "Talk_Tri");
			GameObject canvas = new GameObject("Talk_Canvas");
			Child(canvas, "Talk_Lines").AddComponent<Text>();
			Child(canvas, "Talk_Tap").AddComponent<Text>();

			GameObject pause = new GameObject("Pause"); // PAUSE / GAME OVER
			pause.AddComponent<SpriteRenderer>();
			pause.AddComponent<Game_PauseDraw>().Chr = Resources.LoadAll<Sprite>("Images/gui/pause");
			new GameObject("HelpTalk").AddComponent<Game_HelpTalk>();
		}

		// a player: own collider, its Sprite and the LiftCol collider below the feet (sizes in pixels: scale 0.01)
		static void Player<T>(GameObject parent, string name) where T : Game_MyCtrl
		{
			GameObject my = Child(parent, name);
			my.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
			my.AddComponent<T>();
			my.AddComponent<BoxCollider2D>();
			SR(my, "Sprite");
			Child(my, "LiftCol").AddComponent<BoxCollider2D>();
		}
	}
}
