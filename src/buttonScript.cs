/*
 * Drives a main menu built from scene objects: a left click is raycast from the UI camera, and the
 * name of the collider hit picks a highlight to show and a coroutine to run. Each coroutine waits
 * 0.3 s, hides one group of panels, waits 0.2 s more and shows another, so screens swap by
 * toggling objects rather than loading scenes. The player colour lives in preferences and in the
 * field color. Opening customize snapshots it, Back restores it onto colorObject, and Apply saves
 * whatever colorObject's material then holds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class buttonScript : MonoBehaviour
{
	/// <summary>
	/// Its material colour is the live preview: customizeApply reads the colour from it, while
	/// Start, customizeBack and levelEditorBack write color into it.
	/// </summary>
	public  GameObject colorObject;
	/// <summary>
	/// Last committed colour: loaded in Start, snapshotted when customize opens, replaced and saved
	/// by customizeApply.
	/// </summary>
	public  Color color;
	public  Camera NGUICam;
	public  GameObject playHover;
	public  GameObject customizeHover;
	public  GameObject lehover;
	public  GameObject exithover;
	public  GameObject customize;
	public  GameObject exit;
	public  GameObject leveleditor;
	public  GameObject mainmenu_text;
	public  GameObject menu_bg;
	public  GameObject play;
	public  GameObject play_bg;
	public  GameObject select_level;
	public  GameObject levels;
	public  GameObject back;
	public  GameObject play_back_hover;
	public  GameObject colorpicker1;
	public  GameObject colorpicker2;
	public  GameObject customize_bg;
	public  GameObject customize_back;
	public  GameObject customize_apply;
	public  GameObject customize_play_hover;
	public  GameObject customize_back_hover;
	public  GameObject leveleditor_bg;
	public  GameObject leveleditor_back;
	public  GameObject leveleditor_back_hover;
	public  GameObject exit_bg;
	public  GameObject exit_no;
	public  GameObject exit_yes;
	public  GameObject exit_no_hover;
	public  GameObject exit_yes_hover;

	public virtual void Start ()
	{
		// The value 7 marks that setup has already run. On any other value, including 0 when the
		// key is absent, red is stored as the default before it is read below.
		if (PlayerPrefs.GetInt("firsttime") != 7)
			PlayerPrefsX.SetColor("player_color", Color.red);

		color = PlayerPrefsX.GetColor("player_color");
		colorObject.renderer.material.color = color;
		// Written after the read, so only the first run stores the default colour.
		PlayerPrefs.SetInt("firsttime", 7);
	}
	
	public virtual void  Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = NGUICam.ScreenPointToRay(Input.mousePosition);
			
			// Rays reach 100 units. Each if below compares the hit object's name, so a click
			// matching none of them does nothing.
			if (Physics.Raycast(ray, out hit, 100f))
			{
				// The highlight turns on at once, while Play waits 0.3 s before changing panels,
				// so the highlight shows first.
				if (hit.collider.gameObject.name == "play")
				{
					playHover.SetActive(true);
					StartCoroutine(Play());
				}

				if (hit.collider.gameObject.name == "play_back")
				{
					StartCoroutine(PlayBack());
					play_back_hover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "customize")
				{
					// Snapshot taken before entering the screen, so customizeBack can undo any
					// preview changes.
					color = colorObject.renderer.material.color;
					customizeHover.SetActive(true);
					StartCoroutine(customizeMenu());
				}

				if (hit.collider.gameObject.name == "customize_back")
				{
					StartCoroutine(customizeBack());
					customize_back_hover.SetActive(true);
				}

				// Opens an external store page in the browser and changes no panels.
				if (hit.collider.gameObject.name == "gplay")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.examplegame&hl=en");

				if (hit.collider.gameObject.name == "leveleditor_back")
				{
					StartCoroutine(levelEditorBack());
					leveleditor_back_hover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "customize_apply")
				{
					StartCoroutine(customizeApply());
					customize_play_hover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "leveleditor")
				{
					StartCoroutine(levelEditor());
					lehover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "exit")
				{
					StartCoroutine(exitMenu());
					exithover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "exit_no")
				{
					StartCoroutine(notExitGame());
					exit_no_hover.SetActive(true);
				}

				if (hit.collider.gameObject.name == "exit_yes")
				{
					StartCoroutine(exitGame());
					exit_yes_hover.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Main menu to level select: hides the six main-menu objects, then shows the level list with
	/// its back button.
	/// </summary>
	public virtual IEnumerator  Play()
	{
		yield return new WaitForSeconds(0.3f);
		customize.SetActive(false);
		exit.SetActive(false);
		leveleditor.SetActive(false);
		mainmenu_text.SetActive(false);
		menu_bg.SetActive(false);
		play.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		play_bg.SetActive(true);
		select_level.SetActive(true);
		levels.SetActive(true);
		back.SetActive(true);
	}
	
	/// <summary>
	/// Hides the level list and the customize panels alike, then restores the six main-menu
	/// objects.
	/// </summary>
	public virtual IEnumerator  PlayBack()
	{
		yield return new WaitForSeconds(0.3f);
		play_bg.SetActive(false);
		select_level.SetActive(false);
		levels.SetActive(false);
		back.SetActive(false);
		colorpicker1.SetActive(false);
		colorpicker2.SetActive(false);
		customize_bg.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		customize.SetActive(true);
		exit.SetActive(true);
		leveleditor.SetActive(true);
		mainmenu_text.SetActive(true);
		menu_bg.SetActive(true);
		play.SetActive(true);
	}
	
	public virtual IEnumerator  customizeMenu()
	{
		yield return new WaitForSeconds(0.3f);
		customize.SetActive(false);
		exit.SetActive(false);
		leveleditor.SetActive(false);
		mainmenu_text.SetActive(false);
		menu_bg.SetActive(false);
		play.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		customize_back.SetActive(true);
		customize_apply.SetActive(true);
		customize_bg.SetActive(true);
		colorpicker1.SetActive(true);
		colorpicker2.SetActive(true);
	}
	
	public virtual IEnumerator  customizeBack()
	{
		yield return new WaitForSeconds(0.3f);
		customize_back.SetActive(false);
		customize_apply.SetActive(false);

		play_bg.SetActive(false);
		select_level.SetActive(false);
		levels.SetActive(false);
		colorpicker1.SetActive(false);
		colorpicker2.SetActive(false);
		customize_bg.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		customize.SetActive(true);
		exit.SetActive(true);
		leveleditor.SetActive(true);
		mainmenu_text.SetActive(true);
		menu_bg.SetActive(true);
		play.SetActive(true);

		// Puts back the snapshot taken in Update, discarding any preview colour set while the
		// screen was open.
		colorObject.renderer.material.color = color;
	}
	
	public virtual IEnumerator  customizeApply()
	{
		yield return new WaitForSeconds(0.3f);
		customize_back.SetActive(false);
		customize_apply.SetActive(false);

		play_bg.SetActive(false);
		select_level.SetActive(false);
		levels.SetActive(false);
		colorpicker1.SetActive(false);
		colorpicker2.SetActive(false);
		customize_bg.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		customize.SetActive(true);
		exit.SetActive(true);
		leveleditor.SetActive(true);
		mainmenu_text.SetActive(true);
		menu_bg.SetActive(true);
		play.SetActive(true);

		// Commits the preview: the material colour becomes the new snapshot and is written to
		// preferences, where the next Start reads it.
		color = colorObject.renderer.material.color;
		PlayerPrefsX.SetColor("player_color", color);
	}
	
	public virtual IEnumerator  levelEditor()
	{
		yield return new WaitForSeconds(0.3f);
		customize.SetActive(false);
		exit.SetActive(false);
		leveleditor.SetActive(false);
		mainmenu_text.SetActive(false);
		menu_bg.SetActive(false);
		play.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		leveleditor_bg.SetActive(true);
		leveleditor_back.SetActive(true);
	}
	
	public virtual IEnumerator  levelEditorBack()
	{
		yield return new WaitForSeconds(0.3f);
		leveleditor_bg.SetActive(false);
		leveleditor_back.SetActive(false);
		play_bg.SetActive(false);
		select_level.SetActive(false);
		levels.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		customize.SetActive(true);
		exit.SetActive(true);
		leveleditor.SetActive(true);
		mainmenu_text.SetActive(true);
		menu_bg.SetActive(true);
		play.SetActive(true);
		// Same restore as customizeBack, putting color back on colorObject.
		colorObject.renderer.material.color = color;
	}
	
	public virtual IEnumerator  exitMenu()
	{
		yield return new WaitForSeconds(0.3f);
		customize.SetActive(false);
		exit.SetActive(false);
		leveleditor.SetActive(false);
		mainmenu_text.SetActive(false);
		menu_bg.SetActive(false);
		play.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		exit_bg.SetActive(true);
		exit_no.SetActive(true);
		exit_yes.SetActive(true);
	}
	
	/// <summary>
	/// Hides the confirm dialog and the other panels, then brings the main menu back.
	/// </summary>
	public virtual IEnumerator  notExitGame()
	{
		yield return new WaitForSeconds(0.3f);
		exit_bg.SetActive(false);
		exit_no.SetActive(false);
		exit_yes.SetActive(false);

		play_bg.SetActive(false);
		select_level.SetActive(false);
		levels.SetActive(false);
		colorpicker1.SetActive(false);
		colorpicker2.SetActive(false);
		customize_bg.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		customize.SetActive(true);
		exit.SetActive(true);
		leveleditor.SetActive(true);
		mainmenu_text.SetActive(true);
		menu_bg.SetActive(true);
		play.SetActive(true);
	}
	
	/// <summary>
	/// The 0.3 s wait lets the yes highlight show. Application.Quit has no effect in the editor.
	/// </summary>
	public virtual IEnumerator  exitGame()
	{
		yield return new WaitForSeconds(0.3f);
		Application.Quit();
	}
}
