/*
 * Draws a three-page main menu with immediate-mode GUI every frame, switching pages through the
 * private page field. Page 0 shows stacked action buttons, page 1 lists saved level names as
 * scrollable buttons, and page 2 shows the credits text. Save data comes from PlayerPrefs under
 * keys built from UniSaveCode, which Awake also publishes through the static unisc. On page 0 the
 * buttons sit 75 pixels apart, the enabled options fill the slots in order, and Exit always takes
 * the last slot.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GUISkin guiSkin;
	
	public bool EnableSaves = false;
	public bool EnableLevelChoice;
	public bool EnableCredits;
	public string Credits;
	public bool EnableLines;
	
	/// <summary>
	/// Prefix of the PlayerPrefs keys read here: the key itself holds the scene name used by Load,
	/// and the key plus "_lvls" holds the level list.
	/// </summary>
	public string UniSaveCode = "APK3D_1";
	public static string unisc;
	
	private int page = 0;
	
	Vector2 scrollPosition;
	
	void Awake(){
		unisc = UniSaveCode;
	}
	
	void OnGUI(){
	   	// The skin must define the "MainMenu" and "MButton" styles used below.
	   	GUI.skin = guiSkin;
	   	GUI.Label( new Rect (Screen.width/2 - 130 , Screen.height/4 - 100, 400, 100), "Main Menu", "MainMenu");
		if(page == 0){
	   	if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f - 30, Screen.width/3, 100), "Play", "MButton")){
			// Loads the scene at the next build index after the current one.
			Application.LoadLevel(Application.loadedLevel+1);
		}if(EnableSaves){
			if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 45, Screen.width/3, 100), "Load", "MButton")){
			// Falls back to a scene named "Level 1" when nothing is saved under the key.
			Application.LoadLevel(PlayerPrefs.GetString(UniSaveCode, "Level 1"));
			}if(EnableLevelChoice){
				if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Choose Level", "MButton")){
					page = 1;
				}if(EnableCredits){
					if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 195, Screen.width/3, 100), "Credits", "MButton")){
						page = 2;
					}if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 270, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}
				}else{if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 195, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}
			}else{if(EnableCredits){
					if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Credits", "MButton")){
						page = 2;
					}if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 195, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}else{if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}}
		}else{
			// Example slot trace with EnableSaves off, EnableLevelChoice on and EnableCredits off:
			// Play sits at -30, Choose Level at +45 and Exit at +120, all relative to
			// Screen.height/2.5.
			if(EnableLevelChoice){
				if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 45, Screen.width/3, 100), "Choose Level", "MButton")){
					page = 1;
				}if(EnableCredits){
					if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Credits", "MButton")){
						page = 2;
					}if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 195, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}else{if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}																					
			}else{if(EnableCredits){
					if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 45, Screen.width/3, 100), "Credits", "MButton")){
						page = 2;
					}if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 120, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}else{if(GUI.Button(new Rect(Screen.width/3, Screen.height/2.5f + 45, Screen.width/3, 100), "Exit", "MButton")){
						Application.Quit();
					}}}
			
		}}else if(page == 1){
				GUILayout.BeginArea (new Rect( Screen.width/3, Screen.height/2.5f - 30, Screen.width/3, Screen.height/2));
        		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/2 - 100));
					// Names are separated by semicolons and empty segments are skipped, so "A;;B;"
					// yields buttons for A and B only.
					string names = PlayerPrefs.GetString(unisc+"_lvls", string.Empty);
					if(names.Length > 0){
						string[] listLevels = names.Split(';');
						foreach(string levelName in listLevels){
							if(levelName != string.Empty){
								if(GUILayout.Button(levelName, "MButton")){
									Application.LoadLevel(levelName);
								}
							}
						}
					}
        		GUILayout.EndScrollView();
				// Return is laid out after the scroll view inside the same area, so it stays
				// visible however long the list is.
				if(GUILayout.Button("Return", "MButton")){
					page = 0;
				}
			GUILayout.EndArea();
		}else if(page == 2){
				GUILayout.BeginArea (new Rect( Screen.width/3, Screen.height/2.5f - 30, Screen.width/3, Screen.height/2));
					if(EnableLines){
						// Each '$' becomes a line break, and a newline is also appended after the
						// last piece, so "Code$Art" displays as "Code\nArt\n".
						string[] LinedCredits = Credits.Split('$');
						string TextCred = string.Empty;
						foreach(string S in LinedCredits){
							TextCred += S+"\n";
						}
						// The returned text is discarded, so anything typed into the area is
						// undone on the next GUI pass.
						GUILayout.TextArea(TextCred);
					}else{GUILayout.TextArea(Credits);}
				if(GUILayout.Button("Return", "MButton")){
					page = 0;
				}
			GUILayout.EndArea();		
		}
	}
}
