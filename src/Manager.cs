/*
 * Keeps the round's bag and thief counts and mirrors them into the play and game-over texts. The
 * round ends when a bag is lost while none are held. GameOver turns the counts into cash, adds it
 * to a banked total saved in PlayerPrefs, animates both figures, submits them through gpgl and
 * records a high score. Retry and Reset both clear the counts and step to the next background, but
 * only Retry restarts the spawner and power-ups and hides the menu.
 */
using UnityEngine;

public class Manager : MonoBehaviour {

	public int bags ;
	public int thieves ;
	public int cash ;
	public bool gameOver ;
	public GameObject bagsData ;
	public GameObject thievesData ;
	public GameObject gameOverBagsData ;
	public GameObject gameOverThievesData ;
	public GameObject gameOverCashData ;
	public GameObject gameOverBank ;
	public TextMesh bagsText ;
	public TextMesh thievesText ;
	public TextMesh gameOverBagsText ;
	public TextMesh gameOverThievesText ;
	public TextMesh gameOverCashText ;
	public TextMesh gameOverBankText ;
	public int highScoreCash ;
	public int previousMoney ;
	public int playerCash ;
	public GameObject gameOverScreen ;
	public GameObject backGround ;
	public SpriteRenderer sp ;
	public Sprite[] bgs ;
	
	public AudioClip bagWin ;
	public AudioClip[] thiefKills ;
	public int thiefKillCounter ;
	public AudioClip bagsLoseSound ;
	public AudioClip loseSound ;
	
	public int counter ;
	
	public GameObject chorManager ;
	public GameObject powerUpsManager ;
	public GameObject menuScreen ;
	
	public GameObject timer ;
	public TextMesh timerText ;
	public string timeSpent ;
	
	public GameObject gpgl ;
	
	// Use this for initialization
	void Start () {
	
		gameOverBankText = (TextMesh)gameOverBank.GetComponent("TextMesh") ;
		bagsText = (TextMesh)bagsData.GetComponent("TextMesh") ;
		thievesText = (TextMesh)thievesData.GetComponent("TextMesh") ;
		
		gameOverBagsText = (TextMesh)gameOverBagsData.GetComponent("TextMesh") ;
		gameOverThievesText = (TextMesh)gameOverThievesData.GetComponent("TextMesh") ;
		gameOverCashText = (TextMesh)gameOverCashData.GetComponent("TextMesh") ;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with no high score
		// and an empty bank.
		highScoreCash= PlayerPrefs.GetInt("HighestCash") ;
		
		playerCash= PlayerPrefs.GetInt("PlayerCash") ;
		previousMoney =  PlayerPrefs.GetInt("BankMoney") ;
		gameOverBankText.text = previousMoney.ToString() ;
		gameOver = false ;
		
		sp = (SpriteRenderer)backGround.GetComponent("SpriteRenderer") ;
		// Start also calls SetBackGround, so counter has already advanced by one before the first
		// round.
		SetBackGround() ;
		
		timerText = (TextMesh)timer.GetComponent("TextMesh") ;
	}

	void IncrementBags()
	{
		if(!gameOver)
		{
			bags+=1 ;
			AudioSource.PlayClipAtPoint(bagWin, Camera.mainCamera.transform.position) ;
			bagsText.text = bags.ToString() ;
			gameOverBagsText.text = bags.ToString() ;
	
		}
	}
	
	void BagsDecrement()
	{
		if(!gameOver)
		{
			// Losing a bag while none are held ends the game. Otherwise one held bag is lost.
			if(bags==0)
	
				GameOver() ;
			else
			{
				bags-=1 ;
				AudioSource.PlayClipAtPoint(bagsLoseSound, Camera.mainCamera.transform.position) ;
			}	
			bagsText.text = bags.ToString() ;
			gameOverBagsText.text = bags.ToString() ;
				
		}
	}
	
	void IncrementThieves()
	{
		// Integer Random.Range(0,2) yields 0 or 1, so only the first two thiefKills clips play,
		// and the array needs at least two.
		int randomSound = Random.Range(0,2) ;
		AudioSource.PlayClipAtPoint(thiefKills [randomSound], Camera.mainCamera.transform.position) ;
		thieves+=1 ;
		thievesText.text = thieves.ToString() ;
		gameOverThievesText.text = thieves.ToString() ;
	}
	
	void GameOver()
	{
		// A police tapped once the game is over must not add the round's cash to the bank again.
		if(gameOver)
			return ;
		timeSpent = timerText.text ;
		AudioSource.PlayClipAtPoint(loseSound, Camera.mainCamera.transform.position) ;
		gameOverScreen.SendMessage("Show",true) ;
		gameOver = true ;
		
		// For example, 3 bags and 2 thieves give 3*89 + 2*258 = 267 + 516 = 783.
		cash = bags * 89 + thieves * 258 ;
		GameObject.Find("ChorManager").SendMessage("StopPlay") ;
		
		gameOverCashData.SendMessage("SetTarget",cash) ;
		
		// The bank accumulates across rounds and is saved at once, before the high-score check.
		previousMoney = previousMoney + cash ;
		PlayerPrefs.SetInt("BankMoney",previousMoney) ;
		gameOverBank.SendMessage("SetTarget",previousMoney) ;
		gpgl.SendMessage("submitToVault",previousMoney) ;
		gpgl.SendMessage("submitToCash",cash) ;
	
		
		// Cash equal to the stored high score does not count as a new high score.
		if(cash>highScoreCash)
		{
			highScoreCash = cash ;
			PlayerPrefs.SetInt("HighestCash",highScoreCash) ;
			gameOverCashData.SendMessage("HighScoreBool",true) ;
		}
		else
		{
			gameOverCashData.SendMessage("HighScoreBool",false) ;
		}
	}
	
	/// <summary>
	/// Resends the current bank total and the last round's cash. LeaderClick calls this before
	/// showing leaderboards.
	/// </summary>
	void ScoreUploadTo()
	{
		gpgl.SendMessage("submitToVault",previousMoney) ;
		gpgl.SendMessage("submitToCash",cash) ;
	}
	
	void Retry()
	{
		gameOver = false ;
		gameOverScreen.SendMessage("Show",false) ;
		cash = 0 ;
		bags = 0 ;
		thieves = 0 ;
		bagsText.text = bags.ToString() ;
		thievesText.text = thieves.ToString() ;
		chorManager.SendMessage("StartPlay") ;
		powerUpsManager.SendMessage("StartToPlay") ;
		menuScreen.SendMessage("Show",false) ;
		SetBackGround() ;
	}
	
	void SetBackGround()
	{
		// Cycles through bgs entries 0, 1, 2, 3 and back to 0, so bgs must hold at least four
		// sprites.
		sp.sprite = bgs[counter] ;
		counter++ ;
		if(counter == 4)
			counter = 0 ;
	
	}
	
	/// <summary>
	/// Clears the counts like Retry but leaves the spawner, power-ups and menu untouched.
	/// </summary>
	void Reset()
	{
		gameOver = false ;
		gameOverScreen.SendMessage("Show",false) ;
		cash = 0 ;
		bags = 0 ;
		thieves = 0 ;
		bagsText.text = bags.ToString() ;
		thievesText.text = thieves.ToString() ;
		SetBackGround() ;
	}
	
}
