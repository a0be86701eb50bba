/*
 * An empty subclass of Game_MyCtrl that adds nothing, so it behaves exactly like its base class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_MyCtrl_2P : Game_MyCtrl
{
}
