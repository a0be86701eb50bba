/*
 * Builds and manages a grid of background chip objects. ChangeScr loads the sprite list for a page
 * and instantiates a w-by-h grid of chips under this transform. SetChip and FillChip then assign
 * sprites and tints by cell, and OfsBG or CullingBG activate only the chips whose position lies
 * inside a fixed rectangle. Chips are stored row-major in chipGO, and chipGO_en mirrors each
 * chip's active state so culling toggles only the chips that change. ChangeScr must run before any
 * other call, because the others index chipGO using bgw.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BGParent : MonoBehaviour
{

	public int folder;
	private int bgp = -1;
	/// <summary>
	/// Row-major storage: cell (x, y) is at y * bgw + x, so with bgw = 20, cell (3, 2) is index 43.
	/// </summary>
	private List<GameObject> chipGO = new List<GameObject>(16384);
	private List<bool> chipGO_en = new List<bool>(16384);
	private List<Sprite> Chr = new List<Sprite>(192);
	private int bgw;
	private int bgh;
	/// <summary>
	/// Last floored position in steps of 0.16, used to skip culling while the grid stays within the
	/// same step.
	/// </summary>
	private int x_old_div;
	private int y_old_div;

	public void ChangeScr(int w, int h, int p)
	{
		GameObject obj = null;
		Sprite[] Chr_dum;
		// Sprites reload only when p differs from the last page; bgp starts at -1, so a first call
		// with any other p loads.
		if (bgp != p)
		{
			switch (folder)
			{
				case 0:
					Chr_dum = Resources.LoadAll<Sprite>("Images/gbackg/backg_def");
					Chr.Clear();
					// Indices 0 to 12 hold the default sprites, so in this folder the page sprites
					// start at index 13 of Chr.
					for (int i = 0; i < 13; i++)
					{
						Chr.Add(System.Array.Find(Chr_dum, sprite => sprite.name.Equals("backg_def_" + i)));
					}
					Chr_dum = Resources.LoadAll<Sprite>("Images/gbackg/backg_" + p.ToString("D2"));
					// Appends numbered sprites until the first missing number, then removes the
					// null found there, so a gap in the numbering ends the list.
					for (int i = 0; ; i++)
					{
						Chr.Add(System.Array.Find(Chr_dum, sprite => sprite.name.Equals("backg_" + p.ToString("D2") + "_" + i)));
						if (Chr[Chr.Count - 1] == null)
						{
							Chr.RemoveAt(Chr.Count - 1);
							break;
						}
					}
					break;
				case 1:
					Chr_dum = Resources.LoadAll<Sprite>("Images/mbackg/mbackg_" + p.ToString("D2"));
					Chr.Clear();
					for (int i = 0; ; i++)
					{
						Chr.Add(System.Array.Find(Chr_dum, sprite => sprite.name.Equals("mbackg_" + p.ToString("D2") + "_" + i)));
						if (Chr[Chr.Count - 1] == null)
						{
							Chr.RemoveAt(Chr.Count - 1);
							break;
						}
					}
					break;
			}
		}
		// Destroys the previous grid using the old bgw and bgh, so it must run before they are
		// overwritten below.
		ClrBG();
		chipGO.Clear();
		chipGO_en.Clear();
		for (int y = 0; y < h; y++)
		{
			for (int x = 0; x < w; x++)
			{
				GameObject prefab = Resources.Load("Prefabs/BGChip") as GameObject;
				// Neighbouring chips sit 0.16 apart in the parent's space; for example, x = 3
				// gives 0.48.
				Vector3 pos = new Vector3(x * 0.01f * 16, y * 0.01f * 16, 0);
				obj = Object.Instantiate(prefab) as GameObject;
				obj.name = "BGChip_" + y + "_" + x;
				obj.transform.parent = transform;
				obj.transform.localPosition = pos;
				obj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				chipGO.Add(obj);
				// Records the prefab's initial active state so culling knows which chips need
				// toggling.
				chipGO_en.Add(chipGO[y * w + x].activeSelf);
			}
		}
		bgw = w;
		bgh = h;
		bgp = p;
		// Forces the next culling pass to scan the grid for any position whose floored step is not
		// -257.
		x_old_div = -257;
		y_old_div = -257;
	}

	public void SetChip(int x, int y, int num, float tr, float tg, float tb)
	{
		// There is no bounds check on x: with bgw = 20, x = 20 and y = 0 address cell (0, 1).
		// Alpha is fixed at 1.
		chipGO[y * bgw + x].GetComponent<BGChip>().SetChip(Chr[num], new Color(tr, tg, tb, 1));
	}

	public void FillChip(int sx, int sy, int ex, int ey, int num, float tr, float tg, float tb)
	{
		// Both ends are inclusive, so sx = 0 and ex = 2 fill three columns.
		for (int y = sy; y <= ey; y++)
		{
			for (int x = sx; x <= ex; x++)
			{
				SetChip(x, y, num, tr, tg, tb);
			}
		}
	}

	public void ClrBG()
	{
		for (int y = 0; y < bgh; y++)
		{
			for (int x = 0; x < bgw; x++)
			{
				chipGO[y * bgw + x].SetActive(false);
				// Deactivating first hides the chip at once, since Destroy only takes effect after
				// the current frame's update.
				Object.Destroy(chipGO[y * bgw + x]);
			}
		}
	}

	public void OfsBG(Vector3 pos)
	{
		//全体のX座標、Y座標を渡す。
		transform.position = pos;
		// Rescans only when the floored step changes: pos.x = 0.10 gives 0 and 0.20 gives 1, so
		// moving between them triggers a pass.
		if (x_old_div != Mathf.FloorToInt(pos.x * 100 / 16) || y_old_div != Mathf.FloorToInt(pos.y * 100 / 16))
		{
			for (int y = 0; y < bgh; y++)
			{
				for (int x = 0; x < bgw; x++)
				{
					float _x = pos.x + x * 0.16f;
					float _y = pos.y + y * 0.16f;
					// Active chips are hidden once outside the rectangle and inactive ones shown
					// once inside. For example, pos.x = -3 puts column 3 at -2.52 (hidden) and
					// column 5 at -2.2 (shown).
					if (chipGO_en[y * bgw + x])
					{
						if (_x < -2.3200002f || 2.16f <= _x || _y < -1.52f || 1.36f <= _y)
						{
							chipGO[y * bgw + x].SetActive(false);
							chipGO_en[y * bgw + x] = false;
						}
					}
					else
					{
						if (-2.3200002f <= _x && _x < 2.16f && -1.52f <= _y && _y < 1.36f)
						{
							chipGO[y * bgw + x].SetActive(true);
							chipGO_en[y * bgw + x] = true;
						}
					}
				}
			}
		}
		// Stored even when no pass ran, so the next call compares against this position.
		x_old_div = Mathf.FloorToInt(pos.x * 100 / 16);
		y_old_div = Mathf.FloorToInt(pos.y * 100 / 16);
	}

	public void CullingBG()
	{
		int x;
		int y;
		float _x;
		float _y;
		// Same culling as OfsBG, but it reads the current position instead of setting a new one.
		Vector3 pos = transform.position;
		if (x_old_div != Mathf.FloorToInt(pos.x * 100 / 16) || y_old_div != Mathf.FloorToInt(pos.y * 100 / 16))
		{
			for (y = 0; y < bgh; y++)
			{
				for (x = 0; x < bgw; x++)
				{
					_x = pos.x + x * 0.16f;
					_y = pos.y + y * 0.16f;
					if (chipGO_en[y * bgw + x])
					{
						if (_x < -2.3200002f || 2.16f <= _x || _y < -1.52f || 1.36f <= _y)
						{
							chipGO[y * bgw + x].SetActive(false);
							chipGO_en[y * bgw + x] = false;
						}
					}
					else
					{
						if (-2.3200002f <= _x && _x < 2.16f && -1.52f <= _y && _y < 1.36f)
						{
							chipGO[y * bgw + x].SetActive(true);
							chipGO_en[y * bgw + x] = true;
						}
					}
				}
			}
		}
		x_old_div = Mathf.FloorToInt(pos.x * 100 / 16);
		y_old_div = Mathf.FloorToInt(pos.y * 100 / 16);
	}

	//背面背景用のプライオリティ設定
	public void PrioBG(int prio)
	{
		for (int y = 0; y < bgh; y++)
		{
			for (int x = 0; x < bgw; x++)
			{
				// Sets one sortingOrder for every chip, overriding any per-cell values set by
				// PrioBG_Point.
				chipGO[y * bgw + x].GetComponent<SpriteRenderer>().sortingOrder = prio;
			}
		}
	}

	//背面背景用のプライオリティ設定
	public void PrioBG_Point(int x, int y, int prio)
	{
		// Uses the same row-major index as SetChip.
		chipGO[y * bgw + x].GetComponent<SpriteRenderer>().sortingOrder = prio;
	}

}
