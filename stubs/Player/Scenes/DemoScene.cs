// The host's part (stands in for the Unity scene files): builds the "demo" and "demo_nofade" scenes,
// the objects that Demo_ButtonCtrl, CharaTalk and BGParent look up. demo_nofade is the same scene with a clear
// fade overlay; Demo_ButtonCtrl skips the fade-in by the scene's name.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static class DemoScene
	{
		[Scene("demo")]
		public static void Demo() { Build(false); }

		[Scene("demo_nofade")]
		public static void DemoNoFade() { Build(true); }

		static void Build(bool nofade)
		{
			FadeChange fade = Common.Basics();
			if (nofade) Host.Set(fade, "alpha", "0");

			GameObject dist = new GameObject("DistG");
			dist.AddComponent<SpriteRenderer>();
			dist.transform.position = new Vector3(-2f, -1.2f, 0f); // where the demos put it back (BG_0 too)
			new GameObject("DistF").AddComponent<SpriteRenderer>();
			for (int i = 0; i < 2; i++)
			{
				new GameObject("BG_" + i).AddComponent<BGParent>();
			}
			for (int i = 0; i < 32; i++)
			{
				new GameObject("Object_" + i).AddComponent<SpriteRenderer>();
			}

			// talk window: CharaTalk toggles Talk_Parent and Talk_Canvas
			GameObject talk = new GameObject("Talk_Parent");
			talk.AddComponent<CharaTalk>();
			new GameObject("Talk_Tri").transform.SetParent(talk.transform);
			GameObject canvas = new GameObject("Talk_Canvas");
			new GameObject("Talk_Lines").AddComponent<Text>().transform.SetParent(canvas.transform);
			new GameObject("Talk_Tap").AddComponent<Text>().transform.SetParent(canvas.transform);

			new GameObject("Demo_ButtonCtrl").AddComponent<Demo_ButtonCtrl>();
		}
	}
}
