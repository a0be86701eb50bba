/*
 * Moves the play-field view every frame. It follows one of two player objects, or steps by the
 * stage's auto-scroll speed, and keeps the view inside the field's size. For each strip of field
 * that the view uncovers, it passes that strip's bounds to the field spawner. It also moves a lake
 * line and a parallax background layer to match the view. Its static fields are shared state that
 * other scripts can read, such as the scroll offsets and this frame's scroll change. Awake looks
 * up the scene objects by name, so those objects must be in the scene when this component wakes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Game_FieldScrl : MonoBehaviour
{
	/// <summary>
	/// Holds the two player controllers. The leader index picks which one the view follows.
	/// </summary>
	private Game_MyCtrl[] myMC = new Game_MyCtrl[2];
	public static int leader;
	/// <summary>
	/// Holds the leader's position from the previous BGScroll call. It is used to measure how far
	/// the leader moved in one frame.
	/// </summary>
	public static float leaderox;
	public static float leaderoy;
	/// <summary>
	/// Holds the view's top-left corner in field pixels. BGScroll keeps it between 16 and field
	/// width × 16 − 16 − 400.
	/// </summary>
	public static float scrollx;
	/// <summary>
	/// Along with scrolly_fog, this grows by one every frame with no limit. Only the Fog background
	/// subtracts these, so that layer keeps drifting.
	/// </summary>
	public static float scrollx_fog;
	public static float scrolly;
	public static float scrolly_fog;
	/// <summary>
	/// Holds the scroll change made by this frame's BGScroll. It is zero while paused, talking,
	/// after a miss, or when not playing.
	/// </summary>
	public static float scrollvx;
	public static float scrollvy;
	/// <summary>
	/// Is the screen x at which the leader is held. It moves within [146, 254], opposite to the
	/// leader's motion, so the view looks ahead.
	/// </summary>
	public static float centerx;
	public static float centery;
	/// <summary>
	/// Holds the lake level in field pixels. lakevh holds how far the lake moved in this frame.
	/// </summary>
	public static float lakeh;
	public static float lakevh;
	public static int lakewavcnt;
	public static int windcnt;
	public static int windpower;
	public static int lakecnt;
	/// <summary>
	/// Drops by one on each BGScroll call. Half of its value is added to every vertical position,
	/// so setting it makes the view jump and then settle.
	/// </summary>
	public static int quakecnt;
	public static bool clearspinflag;

	public Sprite[] lakeChr;

	private Transform backTR;

	private Transform lakeTR;

	private SpriteRenderer lakeSR;

	private Game_FieldBorn flpFB;

	private Game_EnemyBorn enpEB;

	private SoundManager soundM;

	private void Awake()
	{
		backTR = GameObject.Find("DistG").transform;
		lakeTR = GameObject.Find("Lake").transform;
		lakeSR = GameObject.Find("Lake").GetComponent<SpriteRenderer>();
		flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").GetComponent<Game_FieldBorn>();
		myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
		myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
		enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	private void Update()
	{
		// These two counters, BGPosition and LakeAnime run even while paused. Only the scroll
		// itself stops.
		scrollx_fog += 1f;
		scrolly_fog += 1f;
		if (!Game_WarpJudge.pauseflag && !Game_WarpJudge.talkflag && !Game_WarpJudge.missflag)
		{
			if (Game_WarpJudge.gameflag == Enum.GameFlags.Play)
			{
				BGScroll(false);
			}
			else
			{
				scrollvx = 0f;
				scrollvy = 0f;
			}
		}
		else
		{
			scrollvx = 0f;
			scrollvy = 0f;
		}
		BGPosition();
		LakeAnime();
	}

	/// <summary>
	/// With bornflag true, the view snaps onto the leader with no speed limit, and the whole
	/// visible area plus its margin is passed to the spawner. With bornflag false, one frame of
	/// normal scrolling runs.
	/// </summary>
	public void BGScroll(bool bornflag)
	{
		float autovx = 0f;
		float autovy = 0f;
		float lakevy = 0f;
		float wavevy = 0f;
		float oldscroll = 0f;
		lakevh = 0f;
		// If the leader is disabled but the other player is not, the view switches to the other
		// player.
		if (!myMC[leader].GetEnabled(true) && myMC[(leader + 1) % 2].GetEnabled(true))
		{
			leader = (leader + 1) % 2;
		}
		if (leaderox == -1200f)
		{
			leaderox = myMC[leader].GetPosX();
			leaderoy = myMC[leader].GetPosY();
		}
		float posX = myMC[leader].GetPosX();
		float posY = myMC[leader].GetPosY();
		// The leader's step this frame, limited to ±8. For example, posX 103 − leaderox 100 gives
		// 3.
		float leadervx = Mathf.Min(Mathf.Max(-8f, posX - leaderox), 8f);
		if (Game_WarpJudge.gameflag == Enum.GameFlags.Play && !bornflag)
		{
			if (Game_StageInit.autoscrx != 0)
			{
				autovx = Game_StageInit.autoscrx * 0.5f;
			}
			if (Game_StageInit.autoscry != 0)
			{
				autovy = Game_StageInit.autoscry * 0.5f;
			}
			if (Game_StageInit.lakescr != 0)
			{
				lakevy = Game_StageInit.lakescr * 0.5f;
			}
			// The wave cycle lasts (16·lakewav + 120)·2 frames. With lakewav 2 it lasts 304:
			// frames 0–31 give −1, 32–151 ramp up, 152–183 give +1, and 184–303 ramp down. The
			// counter runs even when lakewav is 0, but then no wave is applied.
			lakewavcnt = (lakewavcnt + 1) % ((16 * Game_StageInit.lakewav + 120) * 2);
			if (Game_StageInit.lakewav != 0)
			{
				if (0 <= lakewavcnt && lakewavcnt < 16 * Game_StageInit.lakewav)
				{
					wavevy = -1f;
				}
				else if (16 * Game_StageInit.lakewav <= lakewavcnt && lakewavcnt < 16 * Game_StageInit.lakewav + 120)
				{
					// The ramp spans 120 frames, changing every 8 frames (15 steps), from −0.875
					// to +0.875. For example, frame 60 with lakewav 2 gives (60 − 32)/8 = 3, so
					// the value is −0.5.
					switch ((lakewavcnt - 16 * Game_StageInit.lakewav) / 8)
					{
					case 0:
						wavevy = -0.875f;
						break;
					case 1:
						wavevy = -0.75f;
						break;
					case 2:
						wavevy = -0.625f;
						break;
					case 3:
						wavevy = -0.5f;
						break;
					case 4:
						wavevy = -0.375f;
						break;
					case 5:
						wavevy = -0.25f;
						break;
					case 6:
						wavevy = -0.125f;
						break;
					case 7:
						wavevy = 0f;
						break;
					case 8:
						wavevy = 0.125f;
						break;
					case 9:
						wavevy = 0.25f;
						break;
					case 10:
						wavevy = 0.375f;
						break;
					case 11:
						wavevy = 0.5f;
						break;
					case 12:
						wavevy = 0.625f;
						break;
					case 13:
						wavevy = 0.75f;
						break;
					case 14:
						wavevy = 0.875f;
						break;
					}
				}
				else
				{
					if (16 * Game_StageInit.lakewav + 120 <= lakewavcnt && lakewavcnt < 16 * Game_StageInit.lakewav + 120 + 16 * Game_StageInit.lakewav)
					{
						wavevy = 1f;
					}
					else if (16 * Game_StageInit.lakewav + 120 + 16 * Game_StageInit.lakewav <= lakewavcnt && lakewavcnt < 16 * Game_StageInit.lakewav + 120 + 16 * Game_StageInit.lakewav + 120)
					{
						// This is the mirror ramp, from +0.875 down to −0.875 in the cycle's
						// second half.
						switch ((lakewavcnt - 16 * Game_StageInit.lakewav - 120 - 16 * Game_StageInit.lakewav) / 8)
						{
						case 0:
							wavevy = 0.875f;
							break;
						case 1:
							wavevy = 0.75f;
							break;
						case 2:
							wavevy = 0.625f;
							break;
						case 3:
							wavevy = 0.5f;
							break;
						case 4:
							wavevy = 0.375f;
							break;
						case 5:
							wavevy = 0.25f;
							break;
						case 6:
							wavevy = 0.125f;
							break;
						case 7:
							wavevy = 0f;
							break;
						case 8:
							wavevy = -0.125f;
							break;
						case 9:
							wavevy = -0.25f;
							break;
						case 10:
							wavevy = -0.375f;
							break;
						case 11:
							wavevy = -0.5f;
							break;
						case 12:
							wavevy = -0.625f;
							break;
						case 13:
							wavevy = -0.75f;
							break;
						case 14:
							wavevy = -0.875f;
							break;
						}
					}
				}
			}
			windcnt = (windcnt + 1) % 360;
		}
		quakecnt = Mathf.Max(quakecnt - 1, 0);
		// Shifts centerx by the rounded-up step against the leader's motion. For example, a step
		// of +3.4 gives ceil 4, so 200 becomes 196. The result is then clamped to [146, 254].
		centerx = Mathf.Min(Mathf.Max(146f, centerx - Mathf.CeilToInt(Mathf.Sign(leadervx) * Mathf.Ceil(Mathf.Abs(leadervx) * 1f))), 254f);
		centery = 120f;
		if (bornflag)
		{
			// The vertical limit is field height in tiles × 16 − 16 − 240. On a spawn, the view is
			// placed at posY − 120 directly.
			scrolly = Mathf.Min(Mathf.Max(16f, posY - centery), flpFB.GetRootH() * 16 - 16 - 240);
			scrollvy = 0f;
		}
		else
		{
			oldscroll = scrolly;
			if (Game_StageInit.autoscry != 0)
			{
				scrolly = Mathf.Min(Mathf.Max(16f, scrolly + autovy), flpFB.GetRootH() * 16 - 16 - 240);
				autovy = 0f;
			}
			else if (!clearspinflag)
			{
				// When following, the view moves at most 8 per frame toward posY − 120. For
				// example, scrolly 100 with posY 300 targets 180 but reaches only 108.
				scrolly = Mathf.Min(Mathf.Max(16f, Mathf.Min(Mathf.Max(scrolly - 8f, posY - centery), scrolly + 8f)), flpFB.GetRootH() * 16 - 16 - 240);
			}
			// The spawner receives the bounds of the band that just entered view, 32 px above or
			// 288 px below the new top. When the view has not moved, it receives a single edge row
			// at the limits, plus bounds whose ends are 0.0625 apart.
			if (oldscroll == scrolly)
			{
				if (scrolly == 16f)
				{
					flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly - 32f, scrolly - 32f);
				}
				if (scrolly == flpFB.GetRootH() * 16 - 16 - 240)
				{
					flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly + 288f, scrolly + 288f);
				}
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly - 32f, scrolly - 32f - 0.0625f);
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly + 288f + 0.0625f, scrolly + 288f);
			}
			else if (oldscroll < scrolly)
			{
				// The view moved down. The spawner receives the band from the new top margin up to
				// the old one, and the band from the old bottom margin to the new one.
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly - 32f, oldscroll - 32f - 0.0625f);
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, oldscroll + 288f, scrolly + 288f);
			}
			else
			{
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly - 32f, oldscroll - 32f);
				flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, oldscroll + 288f + 0.0625f, scrolly + 288f);
			}
			// Records the actual change after clamping, so that at a limit the change is 0 even
			// while auto-scrolling.
			scrollvy = scrolly - oldscroll;
		}
		if (bornflag)
		{
			scrollx = Mathf.Min(Mathf.Max(16f, posX - centerx), flpFB.GetRootW() * 16 - 16 - 400);
			scrollvx = 0f;
		}
		else
		{
			oldscroll = scrollx;
			if (Game_StageInit.autoscrx != 0)
			{
				scrollx = Mathf.Min(Mathf.Max(16f, scrollx + autovx), flpFB.GetRootW() * 16 - 16 - 400);
				autovx = 0f;
			}
			else if (!clearspinflag)
			{
				scrollx = Mathf.Min(Mathf.Max(16f, Mathf.Min(Mathf.Max(scrollx - 8f, posX - centerx), scrollx + 8f)), flpFB.GetRootW() * 16 - 16 - 400);
			}
			// Handles the horizontal direction the same way, with a margin of −32 and +448 around
			// the 400 px width.
			if (oldscroll == scrollx)
			{
				if (scrollx == 16f)
				{
					flpFB.EnemyBorn(scrollx - 32f, scrollx - 32f, scrolly - 32f, scrolly + 288f);
				}
				if (scrollx == flpFB.GetRootW() * 16 - 16 - 400)
				{
					flpFB.EnemyBorn(scrollx + 448f, scrollx + 448f, scrolly - 32f, scrolly + 288f);
				}
				flpFB.EnemyBorn(scrollx - 32f, scrollx - 32f - 0.0625f, scrolly - 32f, scrolly + 288f);
				flpFB.EnemyBorn(scrollx + 448f + 0.0625f, scrollx + 448f, scrolly - 32f, scrolly + 288f);
			}
			else if (oldscroll < scrollx)
			{
				flpFB.EnemyBorn(scrollx - 32f, oldscroll - 32f - 0.0625f, scrolly - 32f, scrolly + 288f);
				flpFB.EnemyBorn(oldscroll + 448f, scrollx + 448f, scrolly - 32f, scrolly + 288f);
			}
			else
			{
				flpFB.EnemyBorn(scrollx - 32f, oldscroll - 32f, scrolly - 32f, scrolly + 288f);
				flpFB.EnemyBorn(oldscroll + 448f + 0.0625f, scrollx + 448f, scrolly - 32f, scrolly + 288f);
			}
			scrollvx = scrollx - oldscroll;
		}
		if (bornflag)
		{
			// On a spawn, the whole view plus its margin on every side goes to the spawner in one
			// call.
			flpFB.EnemyBorn(scrollx - 32f, scrollx + 448f, scrolly - 32f, scrolly + 288f);
		}
		if (!bornflag)
		{
			if (lakevy != 0f)
			{
				if (Game_StageInit.lakescr > 0)
				{
					// A positive lakescr makes lakeh grow until it reaches (field height in tiles
					// − 14) × 16 − 8.
					if (lakeh < (flpFB.GetRootH() - 14) * 16 - 8)
					{
						lakeh += lakevy;
						lakevh += lakevy;
						// If the lake falls more than 240 behind scrolly, it is snapped to scrolly
						// − 240. If it is within 240 but more than 120 behind, it moves at double
						// speed.
						if (lakeh < scrolly - 240f)
						{
							lakeh += scrolly - 240f - lakeh;
							lakevh += scrolly - 240f - lakeh;
						}
						else if (lakeh < scrolly - 120f)
						{
							lakeh += lakevy;
							lakevh += lakevy;
						}
					}
				}
				else if (lakeh > 8f)
				{
					lakeh += lakevy;
					lakevh += lakevy;
				}
			}
			else if (wavevy != 0f)
			{
				lakeh += wavevy;
				lakevh += wavevy;
			}
		}
		// Stores this frame's position for next frame's step and for the leader swap.
		leaderox = posX;
		leaderoy = posY;
	}

	public void BGPosition()
	{
		float bgx = 0f;
		float bgy = 0f;
		// The Fog background subtracts the per-frame fog counters, so it drifts even when the view
		// is still.
		if (Game_StageInit.bbg == Enum.BackGraphics.Fog)
		{
			bgx = scrollx - scrollx_fog;
			bgy = scrolly - scrolly_fog;
		}
		else
		{
			bgx = scrollx;
			bgy = scrolly;
		}
		// Places the field opposite the scroll, centred by 200 and 120, at 0.01 units per pixel
		// snapped to half pixels. For example, scrollx 116.3 gives −316.3, ×2 gives −632.6,
		// rounding gives −633, and ×0.005 gives −3.165.
		base.transform.position = new Vector3(Mathf.Round((0f - scrollx - 200f) * 2f) * 0.005f, Mathf.Round((0f - (scrolly + quakecnt / 2f) - 120f) * 2f) * 0.005f, 0f);
		switch (Game_StageInit.bbg)
		{
		case Enum.BackGraphics.Glass:
		case Enum.BackGraphics.Cloud:
		case Enum.BackGraphics.Plateau:
		case Enum.BackGraphics.Wilderness:
		case Enum.BackGraphics.Cliff:
		case Enum.BackGraphics.Desert:
		case Enum.BackGraphics.Snow:
		case Enum.BackGraphics.Ice:
		case Enum.BackGraphics.Area51:
		case Enum.BackGraphics.Lava:
		case Enum.BackGraphics.LakeH:
		case Enum.BackGraphics.LakeSec:
		case Enum.BackGraphics.BeansH:
			// This layer moves at half the scroll speed and wraps every 480 px horizontally. For
			// example, bgx 1000 gives 984 / 2 = 492, which becomes 12. Its vertical offset is
			// capped at 256.
			backTR.position = new Vector3(Mathf.Round((0f - ((bgx - 16f) / 2f - Mathf.Floor((bgx - 16f) / 2f / 480f) * 480f) - 200f) * 2f) * 0.005f, Mathf.Round((0f - Mathf.Min((bgy + quakecnt / 2f - 16f) / 2f, 256f) - 120f) * 2f) * 0.005f, 0f);
			break;
		case Enum.BackGraphics.Forest:
		case Enum.BackGraphics.Ruins:
		case Enum.BackGraphics.Toxic:
		case Enum.BackGraphics.Beans:
			backTR.position = new Vector3(Mathf.Round((0f - ((bgx - 16f) / 1.625f - Mathf.Floor((bgx - 16f) / 1.625f / 480f) * 480f) - 200f) * 2f) * 0.005f, Mathf.Round((0f - Mathf.Min((bgy + quakecnt / 2f - 16f) / 1.625f, 256f) - 120f) * 2f) * 0.005f, 0f);
			break;
		case Enum.BackGraphics.DesertD:
		case Enum.BackGraphics.ConcD:
		case Enum.BackGraphics.IceD:
		case Enum.BackGraphics.Lake:
		case Enum.BackGraphics.Area51C:
		case Enum.BackGraphics.LavaD:
		case Enum.BackGraphics.ToxicD:
		case Enum.BackGraphics.BeansC:
		case Enum.BackGraphics.ExtraC:
			// This group moves at 1/1.25 of the scroll speed and wraps every 480 px on both axes.
			backTR.position = new Vector3(Mathf.Round((0f - ((bgx - 16f) / 1.25f - Mathf.Floor((bgx - 16f) / 1.25f / 480f) * 480f) - 200f) * 2f) * 0.005f, Mathf.Round((0f - ((bgy + quakecnt / 2f - 16f) / 1.25f - Mathf.Floor((bgy + quakecnt / 2f - 16f) / 1.25f / 480f) * 480f) - 120f) * 2f) * 0.005f, 0f);
			break;
		case Enum.BackGraphics.Extra:
			backTR.position = new Vector3(Mathf.Round((0f - ((bgx - 16f) / 2f - Mathf.Floor((bgx - 16f) / 2f / 480f) * 480f) - 200f) * 2f) * 0.005f, Mathf.Round((0f - ((bgy + quakecnt / 2f - 16f) / 2f - Mathf.Floor((bgy + quakecnt / 2f - 16f) / 2f / 480f) * 480f) - 120f) * 2f) * 0.005f, 0f);
			break;
		case Enum.BackGraphics.WildernessSec:
		case Enum.BackGraphics.CliffSec:
		case Enum.BackGraphics.Cookle:
		case Enum.BackGraphics.Vines:
		case Enum.BackGraphics.TrueVines:
			// These backgrounds stay at a fixed position and do not scroll.
			backTR.position = new Vector3(-2f, -1.2f, 0f);
			break;
		case Enum.BackGraphics.Fog:
			// Like the 1/1.25 group, but the vertical wrap is every 960 px.
			backTR.position = new Vector3(Mathf.Round((0f - ((bgx - 16f) / 1.25f - Mathf.Floor((bgx - 16f) / 1.25f / 480f) * 480f) - 200f) * 2f) * 0.005f, Mathf.Round((0f - ((bgy + quakecnt / 2f - 16f) / 1.25f - Mathf.Floor((bgy + quakecnt / 2f - 16f) / 1.25f / 960f) * 960f) - 120f) * 2f) * 0.005f, 0f);
			break;
		}
		// The lake's x wraps every 8 px, so its repeating pattern stays aligned. Its y follows
		// lakeh relative to the view, capped at 256.
		lakeTR.position = new Vector3(Mathf.Round((0f - (scrollx - Mathf.Floor(scrollx / 8f) * 8f) - 200f) * 2f) * 0.005f, Mathf.Round((Mathf.Min(0f - (scrolly + quakecnt / 2f) + lakeh, 256f) - 120f) * 2f) * 0.005f, 0f);
	}

	public void LakeAnime()
	{
		// The lake sprite is picked by the stage's laken index into lakeChr. The lake is hidden
		// once lakeh reaches 2560.
		lakeSR.sprite = lakeChr[(int)Game_StageInit.laken];
		lakeSR.enabled = (lakeh < 2560f);
	}
}
