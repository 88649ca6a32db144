using UnityEngine;

/// <summary>
/// The simulator's game state and the player's saved data. PlayerController and BotController run
/// only while the state is Game.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameState { Game, Pause, Win, Lose }

    public GameState gameState;
    public PlayerInfo playerInfo = new PlayerInfo();
    public Vector2 JoyPos;
    public GameObject PL;
    public GameObject panelWin;
    public GameObject panelLose;

    void Update()
    {
        // The on-screen joystick drives the Horizontal and Vertical axes.
        JoyPos = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
    }

    /// <summary>
    /// Takes the state by its name; the tutorial's button starts play with "Game".
    /// </summary>
    public void ChangeState(string state)
    {
        gameState = (GameState)System.Enum.Parse(typeof(GameState), state);
    }

    /// <summary>
    /// A player never saved starts on level 1 with zero stats, which PlayerController resets to 25.
    /// </summary>
    public void LoadPlayerData()
    {
        playerInfo.LevelCurrent = PlayerPrefs.HasKey("LevelCurrent") ? PlayerPrefs.GetInt("LevelCurrent") : 1;
        playerInfo.XP = PlayerPrefs.GetInt("XP");
        playerInfo.PHEALTH = PlayerPrefs.GetInt("PHEALTH");
        playerInfo.PENERGY = PlayerPrefs.GetInt("PENERGY");
        playerInfo.PFOOD = PlayerPrefs.GetInt("PFOOD");
        playerInfo.PLEVEL = PlayerPrefs.GetInt("PLEVEL");
    }

    void SavePlayerData()
    {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("XP", playerInfo.XP);
        PlayerPrefs.SetInt("PHEALTH", playerInfo.PHEALTH);
        PlayerPrefs.SetInt("PENERGY", playerInfo.PENERGY);
        PlayerPrefs.SetInt("PFOOD", playerInfo.PFOOD);
        PlayerPrefs.SetInt("PLEVEL", playerInfo.PLEVEL);
    }

    /// <summary>
    /// Advances to the next of the eight levels and saves before the win panel shows.
    /// </summary>
    public void Win()
    {
        gameState = GameState.Win;
        if (playerInfo.LevelCurrent < 8)
        {
            playerInfo.LevelCurrent++;
        }
        SavePlayerData();
        panelWin.SetActive(true);
    }

    public void Lose()
    {
        gameState = GameState.Lose;
        SavePlayerData();
        panelLose.SetActive(true);
    }
}

public class PlayerInfo
{
    public int LevelCurrent;
    public int XP;
    public int PHEALTH;
    public int PENERGY;
    public int PFOOD;
    public int PLEVEL;
}
