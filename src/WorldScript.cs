/*
 * Runs the level's countdown, timed messages and task tracking. Start resets the static flags and
 * starts both CheckTasks, every three seconds, and the scripted Messages coroutine. Update counts
 * down from 240 seconds, shows the watch from 180 and loads scene 5 at zero. Other scripts read
 * the static task flags and ShiftON, and call CustomNewMessage to show extra messages through the
 * same panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WorldScript : MonoBehaviour {
    public GameObject watch;

	public GameObject Panel;

    public Text authorText, messageText;

	public AudioClip msgTone;

	float timeRemaining = 240.0f; 

	GameObject[] bloodObjs,girlObjs,shellsObjs,clothingObjs,enemyObjs,brokenObjs;

    /// <summary>
    /// ShiftON is true while a message is showing; all messages share it, so lastMessage decides
    /// which one may clear it.
    /// </summary>
    public static bool ShiftON = false;

	public static bool Blood =false;
	public static bool Girl =false;
	public static bool Shells =false;
	public static bool Clothing =false;
	public static bool Enemy =false;
	public static bool Broken =false;
    public static bool Spa = false;

	int checkInterval = 3;

	/// <summary>
	/// Counts the messages shown, so that only the newest one lowers the panel.
	/// </summary>
	int lastMessage = 0;

	// Use this for initialization
	void Start () 
    {
        // Statics keep their values across a scene reload, so they are reset here; otherwise a
        // replayed level would start with tasks already done.
        ShiftON = false;
        Blood = false;
        Girl = false;
        Shells = false;
        Clothing = false;
        Enemy = false;
        Broken = false;
        Spa = false;

		InvokeRepeating("CheckTasks",checkInterval,checkInterval);
		StartCoroutine(Messages());
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeRemaining -= 1.0f * Time.deltaTime;

		int minutes = (int)timeRemaining / 60;
		// Example: 125.7 remaining gives minutes 2 and seconds 5, shown as 2:05; 70 remaining
		// gives 1:10.
		int seconds = (int) timeRemaining - 60 * minutes;

		string currentTime = string.Empty;
		if(seconds > 9)
		{
			currentTime = minutes + ":" + seconds;
		}
		else
		{
			currentTime = minutes + ":0" + seconds;
		}


        if(timeRemaining <= 180)
        {
            watch.SetActive(true);
			GameObject.Find("TimerText").GetComponent<Text>().text = currentTime;
        }

		if(timeRemaining <= 0.0f)
		{
			Application.LoadLevel(5);
		}

	}

	public void CustomNewMessage(string text, string author)
	{
		StartCoroutine(CustomMessage(text,author));
	}

	/// <summary>
	/// Shows a message for 10 seconds; while a newer one shows, the panel stays up for that one.
	/// </summary>
	IEnumerator CustomMessage(string text, string author)
	{
		audio.Play();
		ShiftON = true;
		// Example: message A takes number 1, then B arrives and takes 2; when A's 10 seconds end,
		// 1 is not 2, so ShiftON stays true until B ends.
		int message = ++lastMessage;
		
		authorText.text = author;
		messageText.text = text;
		yield return new WaitForSeconds(10);
		if(message == lastMessage) ShiftON = false;
	}

	IEnumerator Messages ()
	{
		ShiftON = true;
		int message = ++lastMessage;
        audio.Play();
		authorText.text = "Sender: M";
		messageText.text = "Bond's made an absolute mess again,and it's your job to make sure it never happened, Get to work.";
		yield return new WaitForSeconds(10);
		if(message == lastMessage) ShiftON = false;

		yield return new WaitForSeconds(2);

        audio.Play();
        ShiftON = true;
        message = ++lastMessage;
        authorText.text = "Sender: Q";
        messageText.text = "We've sent you a checklist, you'll need to get it all done quickly!";
        yield return new WaitForSeconds(10);
        if(message == lastMessage) ShiftON = false;

		// Messages start 0, 12, 60 and 180 seconds after Start, which match the 3-minute and
		// 1-minute warnings against the 240-second timer.
		yield return new WaitForSeconds(38);

        audio.Play();
        ShiftON = true;
        message = ++lastMessage;
        authorText.text = "Sender: M";
        messageText.text = "You'll have to pick up the pace, we've been informed that the local police are on their way. You only have 3 Minutes!";
        yield return new WaitForSeconds(10);
        if(message == lastMessage) ShiftON = false;

		yield return new WaitForSeconds(110);

		audio.Play();
		ShiftON = true;
		message = ++lastMessage;
		authorText.text = "Sender: M";
		messageText.text = "You only have 1 Minute! Make sure you don't miss anything.";
		yield return new WaitForSeconds(10);
		if(message == lastMessage) ShiftON = false;
	}

	void CheckTasks ()
	{


		bloodObjs = GameObject.FindGameObjectsWithTag("blood");
		
		// A task counts as done once no objects with its tag remain; flags are only set true here,
		// so a task stays done even if a tagged object appears later.
		if(bloodObjs.Length <= 0)
		{
			Blood = true;
		}
		
		girlObjs = GameObject.FindGameObjectsWithTag("girl");
		
		if(girlObjs.Length <= 0)
		{
			Girl = true;
		}
		
		shellsObjs = GameObject.FindGameObjectsWithTag("shells");
		
		if(shellsObjs.Length <= 0)
		{
			Shells = true;
		}
		
		clothingObjs = GameObject.FindGameObjectsWithTag("clothing");
		
		if(clothingObjs.Length <= 0)
		{
			Clothing = true;
		}
		
		enemyObjs = GameObject.FindGameObjectsWithTag("enemy");
		
		if(enemyObjs.Length <= 0)
		{
			Enemy = true;
		}
		
		brokenObjs = GameObject.FindGameObjectsWithTag("broken");
		
		if(brokenObjs.Length <= 0)
		{
			Broken = true;
		}
	}
}
