/*
 * Stores game progress for numbered save slots, plus key and pad bindings and sound volumes, in
 * Unity PlayerPrefs, reading and writing static fields held by other classes. Slot keys start with
 * "F" followed by the slot index plus one, and the static filenum picks the slot, so it must be
 * set before FileSave, FileLoad or FileDelete run. Flag arrays are packed 15 flags per int by
 * BoolToInt on save and unpacked by IntToBool on load. FilePerLoad and FileFinalGoalLoad inspect a
 * slot by index without changing game state, and they treat a missing GoalFlag_0 key as an empty
 * slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SaveDataCtrl: MonoBehaviour {
    /// <summary>
    /// Selects the slot used by FileSave, FileLoad and FileDelete; a value casting to 0 gives keys
    /// such as "F1_Diff".
    /// </summary>
    public static Enum.Files filenum;
    /// <summary>
    /// Writes the current difficulty, map position, equipment settings, per-player values and all
    /// flag arrays of the selected slot, then flushes them with PlayerPrefs.Save.
    /// </summary>
    public void FileSave() {
        int i;//カウンタ
        int[] sdat = new int[0];//フラグ

        // Enum values are stored as their int value, and FileLoad casts them back.
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_Diff",(int)Game_WarpJudge.diff);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_MapPointX",Map_ButtonCtrl.mappointx);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_MapPointY",Map_ButtonCtrl.mappointy);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_Warall",Game_WarpJudge.warall);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_AtkUp",(int)Game_WarpJudge.atkup);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_DefUp",(int)Game_WarpJudge.defup);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_PowSv",(int)Game_WarpJudge.powsv);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_SmaGd",(int)Game_WarpJudge.smagd);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_WpnPt",(int)Game_WarpJudge.wpnpt);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_StCase",(int)Game_WarpJudge.stcase);
        PlayerPrefs.SetInt("F"+((int)filenum+1)+"_ChrCng",(int)Game_WarpJudge.chrcng);
        // Produces keys such as "F1_1P_Chara" and "F1_2P_Chara".
        for(i=0;i<2;i++){//2回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_Chara",(int)Game_WarpJudge.plchara[i]);
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkP",Game_WarpJudge.pldrinkp[i]);
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkS",Game_WarpJudge.pldrinks[i]);
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DeathGd",Game_WarpJudge.pldeathgd[i]);
        }
        // Each flag array becomes ceil(Length/15) ints stored under an index suffix, so 23 flags
        // are written as _0 and _1. FileLoad reads back exactly 10 of these, so an array holds at
        // most 150 flags.
        sdat = BoolToInt(Demo_ButtonCtrl.enddemoflag);//イベント後デモ終了済
        for(i=0;i<sdat.Length;i++){//sdat.Length回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_EndDemoFlag_"+i,sdat[i]);
        }
        sdat = BoolToInt(Map_ButtonCtrl.endmessflag);//マップ終了後デモ終了済
        for(i=0;i<sdat.Length;i++){//sdat.Length回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_EndMessageFlag_"+i,sdat[i]);
        }
        // When goalflag is non-empty this writes GoalFlag_0, the key whose presence makes
        // FilePerLoad and FileFinalGoalLoad count the slot as holding data.
        sdat = BoolToInt(Game_WarpJudge.goalflag);//終了済
        for(i=0;i<sdat.Length;i++){//sdat.Length回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_GoalFlag_"+i,sdat[i]);
        }
        sdat = BoolToInt(Game_WarpJudge.secretflag);//隠しイベント終了済
        for(i=0;i<sdat.Length;i++){//sdat.Length回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_SecretFlag_"+i,sdat[i]);
        }
        sdat = BoolToInt(Game_WarpJudge.medalflag);//メダル獲得済
        for(i=0;i<sdat.Length;i++){//sdat.Length回
            PlayerPrefs.SetInt("F"+((int)filenum+1)+"_MedalFlag_"+i,sdat[i]);
        }
        PlayerPrefs.Save();//セーブ実行
    }
    /// <summary>
    /// Reads the difficulty of slot fnum (0-based), giving Easy when the key is absent; it does not
    /// check whether the slot is empty.
    /// </summary>
    public Enum.Diffs FileDiffLoad(int fnum) {
        return (Enum.Diffs)PlayerPrefs.GetInt("F"+(fnum+1)+"_Diff",(int)Enum.Diffs.Easy);
    }
    /// <summary>
    /// Returns false for an empty slot. Otherwise it unpacks the saved goal flags to the current
    /// length of Game_WarpJudge.goalflag and returns entry 21, so that array needs at least 22
    /// entries.
    /// </summary>
    public bool FileFinalGoalLoad(int fnum) {
        int i;//カウンタ
        bool[] x = new bool[0];//フラグ
        int[] y = new int[0];//フラグ

        // Stored flag words are sums of powers of two up to 2^14 and so are never negative, which
        // means -1 can only come from the default for a missing key.
        if(PlayerPrefs.GetInt("F"+(fnum+1)+"_GoalFlag_0",-1)==-1)return false;//データが無いならやめ
        //終了済
        y = new int[10];
        // Missing words default to 0, which unpacks as all flags false.
        for(i=0;i<10;i++){//10回
            y[i] = PlayerPrefs.GetInt("F"+(fnum+1)+"_GoalFlag_"+i,0);
        }
        x = IntToBool(y,Game_WarpJudge.goalflag.Length);


        return x[21];//条件達成フラグを返して終了
    }
    /// <summary>
    /// Returns -1 for an empty slot and 99 for the special case below. Otherwise it returns the
    /// number of true goal flags plus true secret flags; for example, 5 goals and 2 secrets give 7.
    /// Medals only affect whether 99 is returned.
    /// </summary>
    public int FilePerLoad(int fnum) {
        int i,j = 0,k = 0;//カウンタ、クリア数、メダル獲得数
        bool w = false;//イベント終了フラグ
        bool[] x = new bool[0];//フラグ
        int[] y = new int[0];//フラグ

        if(PlayerPrefs.GetInt("F"+(fnum+1)+"_GoalFlag_0",-1)==-1)return -1;//データが無いならやめ
        //終了済
        y = new int[10];
        for(i=0;i<10;i++){//10回
            y[i] = PlayerPrefs.GetInt("F"+(fnum+1)+"_GoalFlag_"+i,0);
        }
        x = IntToBool(y,Game_WarpJudge.goalflag.Length);
        j += TrueCount(x);//終了済カウント
        // Entry 22 of the goal flags decides whether the 99 result is possible.
        w = x[22];//イベント終了フラグ
        //隠しイベント終了済
        y = new int[10];
        for(i=0;i<10;i++){//10回
            y[i] = PlayerPrefs.GetInt("F"+(fnum+1)+"_SecretFlag_"+i,0);
        }
        x = IntToBool(y,Game_WarpJudge.secretflag.Length);
        j += TrueCount(x);//隠しイベント終了済カウント
        //メダル獲得済
        y = new int[10];
        for(i=0;i<10;i++){//10回
            y[i] = PlayerPrefs.GetInt("F"+(fnum+1)+"_MedalFlag_"+i,0);
        }
        x = IntToBool(y,Game_WarpJudge.medalflag.Length);
        k += TrueCount(x);//メダル獲得済カウント
        // With 10 medal flags, 9 or 10 medals and goal flag 22 false give 99; 8 medals fall
        // through to the plain count.
        if(!w && k >= Game_WarpJudge.medalflag.Length-1){//特殊終了を達成していないかつメダルを獲得したフラグが規定数以上
            return 99;//特殊終了扱い
        }

        return j;//終了済回数を返して終了
    }
    /// <summary>
    /// Copies the selected slot into the static game state, using a default for each key that is
    /// missing. The flag arrays are replaced by new arrays of the same length as the current ones,
    /// so those statics must already be allocated.
    /// </summary>
    public void FileLoad() {
        int i;//カウンタ
        int[] sdat = new int[0];//フラグ

        // FilePerLoad is used only as an existence check. For an empty slot the difficulty already
        // in Game_WarpJudge.diff is kept, and it then chooses the equipment defaults below.
        if(FilePerLoad((int)filenum)>=0){//データがあるならデータのロード
            Game_WarpJudge.diff = (Enum.Diffs)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_Diff",(int)Enum.Diffs.Easy);
        }
        Map_ButtonCtrl.mappointx = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_MapPointX",5);
        Map_ButtonCtrl.mappointy = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_MapPointY",5);
        Game_WarpJudge.warall = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_Warall",0);
        // Each case only changes the fallback used when a key is absent; a saved equipment value
        // is loaded unchanged whatever the difficulty.
        switch(Game_WarpJudge.diff){//難易度ごと
            case Enum.Diffs.Easy:
                Game_WarpJudge.atkup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_AtkUp",(int)Enum.Equipments.Use);
                Game_WarpJudge.defup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_DefUp",(int)Enum.Equipments.Use);
                Game_WarpJudge.powsv = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_PowSv",(int)Enum.Equipments.Use);
                Game_WarpJudge.smagd = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_SmaGd",(int)Enum.Equipments.Use);
                Game_WarpJudge.wpnpt = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_WpnPt",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.stcase = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_StCase",(int)Enum.Equipments.Use);
                Game_WarpJudge.chrcng = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_ChrCng",(int)Enum.Equipments.Notuse);//ライフカウンター切り替え
            break;
            case Enum.Diffs.Super:
                Game_WarpJudge.atkup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_AtkUp",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.defup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_DefUp",(int)Enum.Equipments.Nouse);
                Game_WarpJudge.powsv = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_PowSv",(int)Enum.Equipments.Nouse);
                Game_WarpJudge.smagd = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_SmaGd",(int)Enum.Equipments.Nouse);
                Game_WarpJudge.wpnpt = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_WpnPt",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.stcase = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_StCase",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.chrcng = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_ChrCng",(int)Enum.Equipments.Notuse);//ライフカウンター切り替え
            break;
            default:
                Game_WarpJudge.atkup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_AtkUp",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.defup = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_DefUp",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.powsv = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_PowSv",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.smagd = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_SmaGd",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.wpnpt = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_WpnPt",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.stcase = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_StCase",(int)Enum.Equipments.Notuse);
                Game_WarpJudge.chrcng = (Enum.Equipments)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_ChrCng",(int)Enum.Equipments.Notuse);//ライフカウンター切り替え
            break;
        }
        for(i=0;i<2;i++){//2回
            // Player characters default to Mona and the per-player counters default to 0 for a
            // slot without these keys.
            Game_WarpJudge.plchara[i] = (Enum.PlCharas)PlayerPrefs.GetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_Chara",(int)Enum.PlCharas.Mona);
            Game_WarpJudge.pldrinkp[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkP",0);
            Game_WarpJudge.pldrinks[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkS",0);
            Game_WarpJudge.pldeathgd[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_"+(i+1)+"P_DeathGd",0);
        }
        // Ten words per array match the ten words FileDelete removes.
        sdat = new int[10];
        for(i=0;i<10;i++){//10回
            sdat[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_EndDemoFlag_"+i,0);
        }
        // Passing the existing length keeps the array size fixed no matter how many words were
        // read.
        Demo_ButtonCtrl.enddemoflag = IntToBool(sdat,Demo_ButtonCtrl.enddemoflag.Length);//イベント後デモ終了済
        sdat = new int[10];
        for(i=0;i<10;i++){//10回
            sdat[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_EndMessageFlag_"+i,0);
        }
        Map_ButtonCtrl.endmessflag = IntToBool(sdat,Map_ButtonCtrl.endmessflag.Length);//マップ画面会話済
        sdat = new int[10];
        for(i=0;i<10;i++){//10回
            sdat[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_GoalFlag_"+i,0);
        }
        Game_WarpJudge.goalflag = IntToBool(sdat,Game_WarpJudge.goalflag.Length);//終了済
        sdat = new int[10];
        for(i=0;i<10;i++){//10回
            sdat[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_SecretFlag_"+i,0);
        }
        Game_WarpJudge.secretflag = IntToBool(sdat,Game_WarpJudge.secretflag.Length);//発見済
        sdat = new int[10];
        for(i=0;i<10;i++){//10回
            sdat[i] = PlayerPrefs.GetInt("F"+((int)filenum+1)+"_MedalFlag_"+i,0);
        }
        Game_WarpJudge.medalflag = IntToBool(sdat,Game_WarpJudge.medalflag.Length);//達成済
        // Set to -1 on every load, whether or not the slot held data.
        Map_ButtonCtrl.newwaynum = -1;
    }
    /// <summary>
    /// Removes every key that FileSave writes for the selected slot, afterwards FilePerLoad returns
    /// -1 for it. It does not call PlayerPrefs.Save and does not reset the in-memory game state.
    /// </summary>
    public void FileDelete() {
        int i;//カウンタ
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_Diff");//不要な消去命令もあるが意味はない
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_MapPointX");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_MapPointY");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_Warall");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_AtkUp");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_DefUp");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_PowSv");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_SmaGd");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_WpnPt");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_StCase");
        PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_ChrCng");
        for(i=0;i<2;i++){//2回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_"+(i+1)+"P_Chara");
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkP");
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_"+(i+1)+"P_DrinkS");
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_"+(i+1)+"P_DeathGd");
        }
        for(i=0;i<10;i++){//10回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_EndDemoFlag_"+i);
        }
        for(i=0;i<10;i++){//10回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_EndMessageFlag_"+i);
        }
        for(i=0;i<10;i++){//10回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_GoalFlag_"+i);
        }
        for(i=0;i<10;i++){//10回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_SecretFlag_"+i);
        }
        for(i=0;i<10;i++){//10回
            PlayerPrefs.DeleteKey("F"+((int)filenum+1)+"_MedalFlag_"+i);
        }
    }
    /// <summary>
    /// Stores 11 keyboard and 7 pad bindings for each of the two players under keys such as
    /// "1P_Key_0" and "2P_Pad_6". These keys carry no slot prefix, so every save slot shares them.
    /// </summary>
    public void KeyPadSave() {
        int i,j;//カウンタ
        for(j=0;j<2;j++){//2回
            for(i=0;i<11;i++){//11回
                PlayerPrefs.SetInt((j+1)+"P_Key_"+i,(int)Title_ButtonCtrl.keyconf[j,i]);
            }
            for(i=0;i<7;i++){//7回
                PlayerPrefs.SetInt((j+1)+"P_Pad_"+i,(int)Title_ButtonCtrl.padconf[j,i]);
            }
        }
        PlayerPrefs.Save();//セーブ実行
    }
    /// <summary>
    /// Fills both binding tables, falling back to a default for each missing key. Player 1 defaults
    /// to the arrow keys and letters, and player 2 to the numeric keypad. Pad bindings default to
    /// the same button numbers on joystick 1 and joystick 2.
    /// </summary>
    public void KeyPadLoad() {
        Title_ButtonCtrl.keyconf[0,0] = (KeyCode)PlayerPrefs.GetInt("1P_Key_0",(int)KeyCode.UpArrow);
        Title_ButtonCtrl.keyconf[0,1] = (KeyCode)PlayerPrefs.GetInt("1P_Key_1",(int)KeyCode.DownArrow);
        Title_ButtonCtrl.keyconf[0,2] = (KeyCode)PlayerPrefs.GetInt("1P_Key_2",(int)KeyCode.LeftArrow);
        Title_ButtonCtrl.keyconf[0,3] = (KeyCode)PlayerPrefs.GetInt("1P_Key_3",(int)KeyCode.RightArrow);
        Title_ButtonCtrl.keyconf[0,4] = (KeyCode)PlayerPrefs.GetInt("1P_Key_4",(int)KeyCode.C);
        Title_ButtonCtrl.keyconf[0,5] = (KeyCode)PlayerPrefs.GetInt("1P_Key_5",(int)KeyCode.X);
        Title_ButtonCtrl.keyconf[0,6] = (KeyCode)PlayerPrefs.GetInt("1P_Key_6",(int)KeyCode.Z);
        Title_ButtonCtrl.keyconf[0,7] = (KeyCode)PlayerPrefs.GetInt("1P_Key_7",(int)KeyCode.D);
        Title_ButtonCtrl.keyconf[0,8] = (KeyCode)PlayerPrefs.GetInt("1P_Key_8",(int)KeyCode.S);
        Title_ButtonCtrl.keyconf[0,9] = (KeyCode)PlayerPrefs.GetInt("1P_Key_9",(int)KeyCode.A);
        Title_ButtonCtrl.keyconf[0,10] = (KeyCode)PlayerPrefs.GetInt("1P_Key_10",(int)KeyCode.Return);
        Title_ButtonCtrl.keyconf[1,0] = (KeyCode)PlayerPrefs.GetInt("2P_Key_0",(int)KeyCode.Keypad8);
        Title_ButtonCtrl.keyconf[1,1] = (KeyCode)PlayerPrefs.GetInt("2P_Key_1",(int)KeyCode.Keypad2);
        Title_ButtonCtrl.keyconf[1,2] = (KeyCode)PlayerPrefs.GetInt("2P_Key_2",(int)KeyCode.Keypad4);
        Title_ButtonCtrl.keyconf[1,3] = (KeyCode)PlayerPrefs.GetInt("2P_Key_3",(int)KeyCode.Keypad6);
        Title_ButtonCtrl.keyconf[1,4] = (KeyCode)PlayerPrefs.GetInt("2P_Key_4",(int)KeyCode.Keypad3);
        Title_ButtonCtrl.keyconf[1,5] = (KeyCode)PlayerPrefs.GetInt("2P_Key_5",(int)KeyCode.Keypad1);
        Title_ButtonCtrl.keyconf[1,6] = (KeyCode)PlayerPrefs.GetInt("2P_Key_6",(int)KeyCode.Keypad5);
        Title_ButtonCtrl.keyconf[1,7] = (KeyCode)PlayerPrefs.GetInt("2P_Key_7",(int)KeyCode.Keypad9);
        Title_ButtonCtrl.keyconf[1,8] = (KeyCode)PlayerPrefs.GetInt("2P_Key_8",(int)KeyCode.Keypad7);
        Title_ButtonCtrl.keyconf[1,9] = (KeyCode)PlayerPrefs.GetInt("2P_Key_9",(int)KeyCode.KeypadPeriod);
        Title_ButtonCtrl.keyconf[1,10] = (KeyCode)PlayerPrefs.GetInt("2P_Key_10",(int)KeyCode.KeypadEnter);
        Title_ButtonCtrl.padconf[0,0] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_0",(int)KeyCode.Joystick1Button3);
        Title_ButtonCtrl.padconf[0,1] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_1",(int)KeyCode.Joystick1Button2);
        Title_ButtonCtrl.padconf[0,2] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_2",(int)KeyCode.Joystick1Button5);
        Title_ButtonCtrl.padconf[0,3] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_3",(int)KeyCode.Joystick1Button4);
        Title_ButtonCtrl.padconf[0,4] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_4",(int)KeyCode.Joystick1Button6);
        Title_ButtonCtrl.padconf[0,5] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_5",(int)KeyCode.Joystick1Button7);
        Title_ButtonCtrl.padconf[0,6] = (KeyCode)PlayerPrefs.GetInt("1P_Pad_6",(int)KeyCode.Joystick1Button8);
        Title_ButtonCtrl.padconf[1,0] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_0",(int)KeyCode.Joystick2Button3);
        Title_ButtonCtrl.padconf[1,1] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_1",(int)KeyCode.Joystick2Button2);
        Title_ButtonCtrl.padconf[1,2] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_2",(int)KeyCode.Joystick2Button5);
        Title_ButtonCtrl.padconf[1,3] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_3",(int)KeyCode.Joystick2Button4);
        Title_ButtonCtrl.padconf[1,4] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_4",(int)KeyCode.Joystick2Button6);
        Title_ButtonCtrl.padconf[1,5] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_5",(int)KeyCode.Joystick2Button7);
        Title_ButtonCtrl.padconf[1,6] = (KeyCode)PlayerPrefs.GetInt("2P_Pad_6",(int)KeyCode.Joystick2Button8);
    }
    /// <summary>
    /// The call to KeyPadLoad must come after the deletes: with the keys gone it writes the
    /// defaults back into the binding tables at once.
    /// </summary>
    public void KeyPadDelete() {
        int i,j;//カウンタ
        for(j=0;j<2;j++){//2回
            for(i=0;i<11;i++){//11回
                PlayerPrefs.DeleteKey((j+1)+"P_Key_"+i);
            }
            for(i=0;i<7;i++){//7回
                PlayerPrefs.DeleteKey((j+1)+"P_Pad_"+i);
            }
        }
        KeyPadLoad();
    }
    /// <summary>
    /// Both volumes are stored as ints and flushed with PlayerPrefs.Save.
    /// </summary>
    public void VolumeSave() {
        PlayerPrefs.SetInt("BGMVolume",Title_ButtonCtrl.bgmvol);
        PlayerPrefs.SetInt("SEVolume",Title_ButtonCtrl.sevol);
        PlayerPrefs.Save();//セーブ実行
    }
    public void VolumeLoad() {
        // Each volume falls back to 10 when its key is absent.
        Title_ButtonCtrl.bgmvol = PlayerPrefs.GetInt("BGMVolume",10);
        Title_ButtonCtrl.sevol = PlayerPrefs.GetInt("SEVolume",10);
    }
    /// <summary>
    /// Unlike KeyPadDelete this does not reload, so the in-memory volumes stay as they are until
    /// VolumeLoad runs.
    /// </summary>
    public void VolumeDelete() {
        PlayerPrefs.DeleteKey("BGMVolume");
        PlayerPrefs.DeleteKey("SEVolume");
    }
    /// <summary>
    /// Packs flags so that bit j of word i holds val[i*15+j]. For example, 17 flags with entries 0,
    /// 2 and 16 true give {5, 2}: 1+4 for the first word, and bit 1 for index 16. An empty array
    /// gives an empty result.
    /// </summary>
    public int[] BoolToInt(bool[] val) {
        int i,j,k = 0;//カウンタ、符号計算用
        // Float division before rounding up gives 30 flags two words and 31 flags three.
        int[] ret = new int[Mathf.CeilToInt(val.Length/15f)];
        for(i=0;i<ret.Length;i++){//ret.Length回
            k = 0;
            for(j=0;j<15 && i*15+j < val.Length;j++){//15回
                if(val[i*15+j]){
                    // Only bits 0 to 14 are used, so each word stays between 0 and 32767.
                    k += (int)Mathf.Pow(2,j);
                }
            }
            ret[i] = k;//値の登録
        }
        return ret;
    }
    /// <summary>
    /// Reverses BoolToInt, producing arrcnt flags from the first ceil(arrcnt/15) words of val. val
    /// must hold at least that many words; {5, 2} with arrcnt 17 gives true at entries 0, 2 and 16.
    /// </summary>
    public bool[] IntToBool(int[] val,int arrcnt) {
        int i,j,k = 0;//カウンタ、符号計算用
        bool[] ret = new bool[arrcnt];
        for(i=0;i<Mathf.CeilToInt(ret.Length/15f);i++){//ret.Length回
            k = val[i];
            for(j=0;j<15 && i*15+j < ret.Length;j++){//15回
                // Dividing by 2^j and flooring shifts bit j to the bottom, and %2 tests it; for
                // k=5 and j=2, floor(5/4)=1 gives true.
                ret[i*15+j] = Mathf.FloorToInt(k/Mathf.Pow(2,j))%2==1;
            }
        }
        return ret;
    }
    /// <summary>
    /// Counts the true entries, giving 0 for an empty array; FilePerLoad uses it for the goal,
    /// secret and medal totals.
    /// </summary>
    int TrueCount(bool[] val) {
        int i,j = 0;//カウンタ、符号計算用
        for(i=0;i<val.Length;i++){//val.Length回
            if(val[i])j++;
        }
        return j;
    }
}
