using UnityEngine;

[System.Serializable]
public class KusHareket : MonoBehaviour {

	//THE CODE PORTION THAT CONTROLS THE BEHAVIOUR OF THE PLAYER

	public AudioClip kanatSes; //sound of wings flapping
	public AudioClip skorSes; //sound of scoring a point
	public AudioClip olumSes; //sound of dying

	public float yercekimi = 4; //gravity
	public float ziplamaGucu = 2.5f; //power of the jump
	public float yatayHiz = 1.5f; //horizontal speed
	private float dikeyHiz; //vertical speed

	public GUISkin Score; //display score
	public GUISkin PauseButton;
	public Texture SoundTEX;
	public Texture OFFTEX;
	public Texture Musicon;
	public Texture Musicoff;
	public Texture pause;
	public GUISkin Sound;
	public bool  isPaused = false; //Pause bool -> dont touch it

	private int skor; //how much points we've scored
	private int yuksekSkor; //highest score we can make
	private Vector3 screenPosition; //screen position of the player to control if he is out of the scene or not
	public bool oyunBitti; //boolean of the game's end
	
	//These bools are for the GUI menu should appear and in which situation
	public bool gameover = false; //boolean for gameover event
	public bool main = false; //boolean for main-menu event
	private bool engeleCarptim = false; //collide an obstacle? -Yep!!

	private Vector2 kameraUnityEbatlar; //RESOLUTION SUPPORT - Resizing the camera view to fit the screen

	private AudioSource backsound; //background sound
	public GUISkin MenuLow;
	public GUISkin MenuSkin;
	void Start () {
		// Half-width and half-height of the orthographic view in world units: orthographicSize is
		// half the view height, so multiplying by aspect gives half the width. With size 5 on a
		// 16:9 screen this is (8.89, 5).
		kameraUnityEbatlar = new Vector2(Camera.main.orthographicSize * Camera.main.aspect, Camera.main.orthographicSize);
		// GetInt returns 0 when the key was never saved, so a first run starts with a high score
		// of 0.
		yuksekSkor = PlayerPrefs.GetInt("YuksekSkor"); //This function loads the past high score if it exist
	}
	void Awake()
	{
		// Awake runs before Start, so the saved sound and music settings are applied before the
		// first frame.
		backsound = Camera.main.audio;
		// A stored value of 1 means muted. A missing key reads as 0, so sound starts on by
		// default.
		if(PlayerPrefs.GetInt("Ses") == 1)
			AudioListener.volume = 0;
		else
			AudioListener.volume = 50;
		if(PlayerPrefs.GetInt("BackSes") == 1)
			backsound.volume = 0;
		else
			backsound.volume = 0.3f;
	}

	void Update() {
		// The implementations about the player characters and it's behaviour

		if(oyunBitti == false) {
			dikeyHiz -= yercekimi * Time.deltaTime; //player vertical speed(gravity) control

			// Clicks are ignored once an obstacle has been hit, so the player falls after dying.
			if(Input.GetMouseButtonDown(0) && engeleCarptim == false) {
				dikeyHiz = ziplamaGucu; // Jumpin' control with a mouse click(game control)
				audio.PlayOneShot(kanatSes); //Play the wings sound
			}
			// This ratio picks the tilt. Falling faster than the horizontal speed tilts to -10
			// degrees, rising faster tilts to +10. Between -1 and 1 the ratio itself is used as
			// the angle, so with yatayHiz 1.5 and dikeyHiz 0.75 the tilt is 0.5 degrees.
			float zRotation = dikeyHiz / yatayHiz; //Rotation of player while walking etc.
			// When yatayHiz is 0 after die(), the ratio divides by zero and becomes +/-infinity or
			// NaN. Infinity is caught by these clamps, but NaN passes both of them.
			if(zRotation < -1)
				zRotation = -10;
			else if(zRotation > 1)
				zRotation = 10;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, zRotation);
			// Vertical motion moves this object in world space. Horizontal motion moves the
			// parent, so the parent and its other children travel sideways together.
			transform.Translate(0,dikeyHiz*Time.deltaTime,0,Space.World);
			// Requires a parent transform. After die() sets yatayHiz to 0, sideways motion stops
			// while gravity keeps acting, because oyunBitti is never set here.
			transform.parent.Translate(yatayHiz*Time.deltaTime,0,0);

			screenPosition = Camera.main.WorldToScreenPoint(transform.position);
			// Screen y runs from 0 at the bottom to Screen.height at the top, so this catches
			// leaving through either edge. die() can run on every frame while the player stays
			// outside.
			if(screenPosition.y > Screen.height || screenPosition.y < 0) //Player out of the scene(not on th ground), end the game
			{
				die();
			}
		} else {
			gameover = true;
		}

		//Pause control
		if(Input.GetKeyDown("escape") && !isPaused) {

			Time.timeScale = 0;
			isPaused = true;

		} else if(Input.GetKeyDown("escape") && isPaused) {

			Time.timeScale = 1;
			isPaused = false;

		}
	}

	void OnTriggerEnter2D(Collider2D temas) {
		// Any trigger other than the score zone counts as a death.
		if(temas.tag == "SkorTemasAlani") //Detect if the player enter the 'SkorTemasAlani' a.k.a Pass through the obstacles
		{
			// Both checks prevent scoring after death, since the player can keep drifting through
			// score zones.
			if(engeleCarptim == false && oyunBitti == false) //Control if player didnt collide any obstacle or not
			{
				skor += 1; //Increase the score
				audio.PlayOneShot(skorSes); //Play the score sound
			}
		} else {
			die();
		}
	}
	/// <summary>
	/// Any solid 2D collision is fatal, whatever it hits.
	/// </summary>
	void OnCollisionEnter2D(Collision2D temas) { //Detect if the player collide the obstacles
		die();
	}

	/// <summary>
	/// This can run several times in one run. The death sound plays only on the first call because
	/// engeleCarptim is set at the end, while the high score is saved again on every call.
	/// </summary>
	public void die() { //A function to implement the death condition

		yatayHiz = 0;
		if(engeleCarptim == false)
			audio.PlayOneShot(olumSes);
		// The stored high score only ever grows.
		if(skor > yuksekSkor)
			yuksekSkor = skor;
		PlayerPrefs.SetInt("YuksekSkor", yuksekSkor);
		PlayerPrefs.Save();
		engeleCarptim = true;
		gameover = true;

	}

	void OnGUI() //This function helps contructing the GUI buttons
	{
		GUI.skin = Score;
		GUI.Label(new Rect(0, 5, 400, 100), "Score: " + skor + "\nHigh Score: " + yuksekSkor); //Display our score and the highest score on the screen
		GUI.skin = PauseButton;
		// Widths up to 1024 use the small layout with a third-size pause button. Wider screens use
		// a half-size button.
		if(Screen.width < 1025) {
			// GUI.Button is evaluated before !gameover, so the button is still drawn after game
			// over, but its click is ignored.
			if(GUI.Button(new Rect(Screen.width - (pause.width/3), Screen.height/5 - (pause.height / 1.5f), pause.width/3, pause.height/3), pause) && !gameover)
			{
				Time.timeScale = 0;
				isPaused = true;
			}
		} else {
			if(GUI.Button(new Rect(Screen.width - (pause.width/2), Screen.height/5 - (pause.height / .8f), pause.width/2, pause.height/2), pause) && !gameover)
			{
				Time.timeScale = 0;
				isPaused = true;
			}
		}
		if(gameover == true) //If the game's over, draw these buttons
		{
			//RESOLUTION SUPPORT
			if(Screen.width < 1025)
				GUI.skin = MenuLow;
			else GUI.skin = MenuSkin;
			GUI.Label(new Rect(Screen.width/2 - Screen.width/2.2f, (Screen.height/4), (Screen.width/1.1f), (Screen.height/5)), "G A M E  O V E R");
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/2.5f, (Screen.width/2), (Screen.height/10)), "R E S T A R T")) //If we touch the RESTART button,
			{
				// Death does not pause the game, but escape can still set timeScale to 0 while the
				// game-over menu is showing, so it is reset as the pause menu's buttons do.
				Application.LoadLevel(1);   //load the game level directly,
				Time.timeScale = 1f;
				main = true;
			}
		
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), (Screen.height/2), (Screen.width/2), (Screen.height/10)), "M A I N  M E N U")) //If we touch the MAIN-MENU button,
			{
				main = true;
				Application.LoadLevel(0); //Load the main menu scene 
				Time.timeScale = 1f;
			}
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/1.65f, (Screen.width/2), (Screen.height/10)), "E X I T")) 
			{
				main = true;
				Application.Quit();
			}
			// The game-over menu forces isPaused off on every GUI pass, so the pause menu never
			// draws over it. timeScale is left unchanged.
			isPaused = false; //Sometimes after an obstacle, game over screen appears but the game is paused body, we cant touch the buttons, so we manually fix the paused body
		}
		
		if(isPaused) //Pause menu of the game
		{
			//RESOLUTION SUPPORT
			if(Screen.width < 1025)
				GUI.skin = MenuLow;
			else GUI.skin = MenuSkin;
			GUI.Label(new Rect(Screen.width/2 - (Screen.width/2.6f), (Screen.height/4), (Screen.width/1.3f), (Screen.height/5)), "P A U S E D");
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/2.5f, (Screen.width/2), (Screen.height/10)), "R E S U M E")) //If we touch the RESUME button,
			{
				Time.timeScale = 1; //change the time scale back to normal,
				isPaused = false; //set the paused bool false.
			}
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/2.1f, (Screen.width/2), (Screen.height/10)), "R E S T A R T")) //If we touch the RESTART button,
			{
				Application.LoadLevel(1);   //load the game level directly,
				// timeScale is static and survives scene loads, and LoadLevel only takes effect
				// later, so resetting it after the call still applies to the new scene.
				Time.timeScale = 1f;     //change the time scale(cause we are paused right now),
				isPaused = false;        //and set pause bool false.
				main = true;
			}
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/1.8f, (Screen.width/2), (Screen.height/10)), "M A I N  M E N U")) //If we touch the MAIN-MENU button,
			{
				main = true;
				Application.LoadLevel(0); //Load the main menu scene 
				Time.timeScale = 1f; //change the time scale back to normal
			}
			if(GUI.Button(new Rect(Screen.width/2 - (Screen.width/4), Screen.height/1.55f, (Screen.width/2), (Screen.height/10)), "E X I T")) //If we touch the EXIT button, quit the game
			{
				Application.Quit();
			}
			
			GUI.skin = Sound;
			if(Screen.width < 1025) //RESOLUTION SUPPORT
			{
				// The sound button shows the current state, and a click flips it and saves it. The
				// volume of 50 is stored as 0 in "Ses".
				if(AudioListener.volume != 0) { //Control control if sound is on to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (SoundTEX.width / 2), Screen.height - (SoundTEX.height / 2), SoundTEX.width / 2, SoundTEX.height / 2), SoundTEX)) {
						AudioListener.volume = 0; //change the volume to minimum which means sounds to be off
						PlayerPrefs.SetInt("Ses", 1);
						PlayerPrefs.Save();
					}
				}
				else if(AudioListener.volume == 0) { //Control control if sound is off to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (OFFTEX.width / 2), Screen.height - (OFFTEX.height / 2), OFFTEX.width / 2, OFFTEX.height / 2), OFFTEX)) {
						AudioListener.volume = 50; //change the volue to maximum which means sounds to be on
						PlayerPrefs.SetInt("Ses", 0);
						PlayerPrefs.Save();
					}
				}

				// The music-on button needs overall sound to be on as well. If sound is off while
				// music is on, neither music button is drawn.
				if(AudioListener.volume != 0 && backsound.volume != 0) { ////Control background sound if it's on to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (Musicon.width / 2),Screen.height - 1.2f * Musicon.height , Musicon.width / 2, Musicon.height / 2), Musicon)) {
						backsound.volume = 0; //change the background sound volume to min to mute it
						PlayerPrefs.SetInt("BackSes", 1);
						PlayerPrefs.Save();
					}
				} else if(backsound.volume == 0) { //Control background sound if it's off to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (Musicoff.width / 2),Screen.height - 1.2f *Musicoff.height , Musicoff.width / 2, Musicoff.height / 2), Musicoff)) {
						backsound.volume = 0.3f; //change the background sound volume to max to unmute it
						PlayerPrefs.SetInt("BackSes", 0);
						PlayerPrefs.Save();
					}
				}
			}else {
				if(AudioListener.volume != 0) { //Control control if sound is on to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (SoundTEX.width / 1), Screen.height - (SoundTEX.height / 1), SoundTEX.width / 1.5f, SoundTEX.height / 1.5f), SoundTEX)) {
						AudioListener.volume = 0; //change the volume to minimum which means sounds to be off
						PlayerPrefs.SetInt("Ses", 1);
						PlayerPrefs.Save();
					}
				} 
				else if(AudioListener.volume == 0) { //Control control if sound is off to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (OFFTEX.width / 1), Screen.height - (OFFTEX.height / 1), OFFTEX.width / 1.5f, OFFTEX.height / 1.5f), OFFTEX)) {
						AudioListener.volume = 50; //change the volue to maximum which means sounds to be on
						PlayerPrefs.SetInt("Ses", 0);
						PlayerPrefs.Save();
					}
				}

				if(AudioListener.volume != 0 && backsound.volume != 0) { //Control background sound if it's on to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (Musicon.width / 1),Screen.height - 2* Musicon.height , Musicon.width / 1.5f, Musicon.height / 1.5f), Musicon)) {
						backsound.volume = 0; //change the background sound volume to min to mute it
						PlayerPrefs.SetInt("BackSes", 1);
						PlayerPrefs.Save();
					}
				} else if(backsound.volume == 0) { //Control background sound if it's off to display appropriate button image
					if(GUI.Button(new Rect(Screen.width - (Musicoff.width / 1),Screen.height - 2*Musicoff.height , Musicoff.width / 1.5f, Musicoff.height / 1.5f), Musicoff)) {
						backsound.volume = 0.3f; //change the background sound volume to max to unmute it
						PlayerPrefs.SetInt("BackSes", 0);
						PlayerPrefs.Save();
					}
				}
			}
		}
	}
}
