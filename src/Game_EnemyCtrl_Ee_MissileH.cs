/*
 * Adjusts act[1] and the velocity before base.Unique moves the shot, so homing and terrain
 * handling happen in the same tick.
 */
using UnityEngine;
//追尾ミサイル: parent[0]のプレイヤーへ4チックごとに1段(1/48周)曲がる 動きと画像はEe_MissileS
public class Game_EnemyCtrl_Ee_MissileH : Game_EnemyCtrl_Ee_MissileS {
	protected override void Unique() {
		if(0<time&&time<96&&time%4==0&&!die&&cvx!=100.0f&&parent[0]!=null) {
			Game_MyCtrl my = parent[0].GetComponent<Game_MyCtrl>();
			float to = Mathf.Atan2(my.GetPosY()-2.0f-y,my.GetPosX()-x)/Mathf.PI*24.0f;
			// Wraps the angle difference into -24..23 steps. For example, with to 46 and act[1] 2:
			// (44+72)%48-24 = -4, so the missile turns backward through 1, 0 and 47, the short way
			// round.
			float d = ((to-act[1])%48.0f+72.0f)%48.0f-24.0f;
			if(Mathf.Abs(d)>=0.5f) {
				act[1] = (act[1]+Mathf.Sign(d)+48.0f)%48.0f;
				cvx = Mathf.Cos(act[1]/24.0f*Mathf.PI)*act[2];
				cvy = Mathf.Sin(act[1]/24.0f*Mathf.PI)*act[2];
			}
		}
		base.Unique();
	}
}
