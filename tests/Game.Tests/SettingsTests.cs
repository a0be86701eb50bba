using Player;
using UnityEngine;
using Xunit;

// The first job: key settings and volumes go through PlayerPrefs and drive Game_GetButton.
public class SettingsTests
{
    [Fact]
    public void SavedKeysAndVolumesLoadBackAndGetButtonReadsThem()
    {
        Host.Reset();
        SaveDataCtrl sdc = new SaveDataCtrl();
        // keyconf is [player, button]; button 10 keeps its default, Return.
        Title_ButtonCtrl.keyconf[0, 4] = KeyCode.Q; // 1P Shot_1
        Title_ButtonCtrl.sevol = 3;
        Title_ButtonCtrl.bgmvol = 7;
        sdc.KeyPadSave();
        sdc.VolumeSave();
        // Changed after saving, so the loads below must bring back the saved values.
        Title_ButtonCtrl.keyconf[0, 4] = KeyCode.C;
        Title_ButtonCtrl.sevol = Title_ButtonCtrl.bgmvol = 10;

        sdc.KeyPadLoad();
        sdc.VolumeLoad();
        Assert.Equal(KeyCode.Q, Title_ButtonCtrl.keyconf[0, 4]);
        Assert.Equal(KeyCode.Return, Title_ButtonCtrl.keyconf[0, 10]);
        Assert.Equal(3, Title_ButtonCtrl.sevol);
        Assert.Equal(7, Title_ButtonCtrl.bgmvol);

        new GameObject("GetButton").AddComponent<Game_GetButton>();
        // btn is [player, state, button] with state 1 pressed, 0 held, 2 released; Q is held on
        // frames 1 and 2, and C and the 2P axis come on frame 3.
        Host.Keys("1-2:Q;3:C;3:X_2P=-1");
        Host.Frames(1);
        Assert.True(Game_GetButton.btn[0, 1, 4]);  // pressed on the first frame
        Host.Frames(1);
        Assert.True(Game_GetButton.btn[0, 0, 4]);  // held
        Assert.False(Game_GetButton.btn[0, 1, 4]);
        Host.Frames(1);
        Assert.True(Game_GetButton.btn[0, 2, 4]);  // released: the old key C no longer counts
        Assert.False(Game_GetButton.btn[0, 0, 4]);
        Assert.True(Game_GetButton.btn[1, 0, 2]);  // 2P's pad (Joystick2) axis X_2P < 0 is Left

        sdc.KeyPadDelete(); // back to the defaults
        Assert.Equal(KeyCode.C, Title_ButtonCtrl.keyconf[0, 4]);
        sdc.VolumeDelete();
        sdc.VolumeLoad();
        Assert.Equal(10, Title_ButtonCtrl.sevol);
    }
}
