/*
 * Picks which menu panel to show on start: a PanelName key left by the game scene opens the shop
 * at index 1 or the level list at index 3, otherwise index 0 is shown. The key is deleted after
 * use, so a later plain menu load falls back to the first panel.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{

    public GameObject[] Panel;

	void Start ()
    {
		//если плеерпеф содержит ключ имя то отключаем все панели и включаем нужную иначе включаем 1 панель
        if (PlayerPrefs.HasKey("PanelName"))
        {
            if (PlayerPrefs.GetString("PanelName") == "Buy")
            {
                for(int i = 0; i < Panel.Length; i++)
                {
                    Panel[i].SetActive(false);
                }
                Panel[1].SetActive(true);
            }
            // Any other stored value matches neither branch and leaves every panel as the scene
            // set it.
            if (PlayerPrefs.GetString("PanelName") == "Level")
            {
                for (int i = 0; i < Panel.Length; i++)
                {
                    Panel[i].SetActive(false);
                }
                Panel[3].SetActive(true);
            }
            PlayerPrefs.DeleteKey("PanelName");
        }
        else
        {
            for (int i = 0; i < Panel.Length; i++)
            {
                Panel[i].SetActive(false);
            }
            Panel[0].SetActive(true);
        }
    }
 //метод выхода из приложения
    public void Exit()
    {
        Application.Quit();
    }
}
