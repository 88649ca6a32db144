using UnityEngine;
public class LevelDetecter : MonoBehaviour {
	/// <summary>
	/// Saves the chosen level before loading scene 1, because the game scene reads "currentlevel"
	/// at its start.
	/// </summary>
	public void SetCurrentLevel(int lvl){//метод устанавливающий текущий уровень
        PlayerPrefs.SetInt ("currentlevel", lvl);                                               // сохраняем текущий уровень
		GameObject.Find("Canvas").transform.Find("Panel_Loading").gameObject.SetActive(true);   // показываем панель загрузки
		Application.LoadLevel (1);                                                              // загружаем сцену
	}
	void Start () {
		
	}
	
}
