/*
 * Update redraws the earnings text, arrow buttons and lock state for activeObjectIdx each frame,
 * and eases the main camera toward that vehicle. LeftFun and RightFun move the index with
 * wraparound and swap which vehicle is shown. If the vehicle is locked, NextBtnFun opens a buy or
 * short-of-cash dialog. Otherwise it stores the choice and loads FreeRide after one second. Unlock
 * state lives in the keys Hero1 to Hero8 for indices 0 to 7. setLocks recomputes isLocked every
 * frame, so a value set elsewhere lasts only until the next Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Vehicle picker that cycles vehicleList, shows lock state from the HeroN keys, spends
/// TotalEarning on unlocks and then loads FreeRide.
/// </summary>
public class HeroSelection : MonoBehaviour
{
 
	private bool isLocked;
	public Text price;
	public Text totalEarningTxt;
    Camera mainCamera;
	public Vector3 cameraOffset;
    public GameObject lockedImage;
    /// <summary>
    /// Index into vehicleList and vehiclepricetext, kept in 0 to vehicleList.Length-1 by LeftFun
    /// and RightFun; the unlock key uses index+1, so index 2 maps to Hero3.
    /// </summary>
    public int activeObjectIdx;
    public GameObject rightButton;
    public GameObject leftButton;
    public GameObject[] vehicleList;
	/// <summary>
	/// Index 1 costs Hero2Price, 2 costs Hero3Price and 3 costs Hero4Price, while indices 4 through
	/// 7 all cost Hero5Price.
	/// </summary>
	public int 	Hero2Price,Hero3Price,Hero4Price,Hero5Price;
	public GameObject unlockDialog, insuficientCash;



    /// <summary>
    /// Only displayed; prices actually charged come from the HeroNPrice fields. It must be at least
    /// as long as vehicleList, because LeftFun and RightFun index it with the same value.
    /// </summary>
    public int[] vehiclepricetext;

    //   Canvas Panel

    public GameObject vehcicleselectionPanel;
    public GameObject mainMenuPanel;
    public GameObject levelSelectionPanel;
    

    public GameObject loading;

    // Script
    public GameObject mainMenuScript;
    public GameObject levelSelectionScript;
    public GameObject vehicleSelectionScript;


   // Button And vehicle


    public GameObject buyBtn;
    public GameObject Lcam,Vcam,Mcam;



    /// <summary>
    /// Hero1 is forced to 1 on every enable, so index 0 never reads as locked; texture is stored
    /// from whichever index is current.
    /// </summary>
    void OnEnable()
    {
		totalEarningTxt.text=" $ "+ PlayerPrefs.GetInt ("TotalEarning")+"";
		isLocked = false;
		PlayerPrefs.SetInt ("Hero1", 1);
		PlayerPrefs.SetInt ("texture", activeObjectIdx);
    }


    // Start is called before the first frame update
    void Start()
    {
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

		// Rewritten each frame from PlayerPrefs, so a purchase or the showAd bonus appears without
		// a separate refresh.
		totalEarningTxt.text=" $ "+ PlayerPrefs.GetInt ("TotalEarning")+"";
        setLeftRightButtons(activeObjectIdx, 0, vehicleList.Length - 1);
        setLocks();

        // Camera Movement
        mainCamera.transform.position = Vector3.Lerp(
            mainCamera.transform.position, vehicleList[activeObjectIdx].transform.position + (-mainCamera.transform.forward * 0.4f) + cameraOffset, Time.deltaTime * 5f);
        // Position moves with Lerp at factor deltaTime*5, about 8% of the gap per frame at 60 fps.
        // The target is 0.4 units back along the camera's forward plus cameraOffset. Rotation
        // snaps to the vehicle's at once.
        mainCamera.transform.rotation = vehicleList[activeObjectIdx].transform.rotation;

    }
    /// <summary>
    /// Going left from 0 wraps to the last index, for example 7 with eight vehicles. All vehicles
    /// are hidden before the new one is shown, so one stays active.
    /// </summary>
    public void LeftFun()
    {
        activeObjectIdx--;
        if(activeObjectIdx<0)
        {
            activeObjectIdx = (vehicleList.Length - 1);
        }
        setAllGameObjectFalse(vehicleList);
        setGameObjectActive(vehicleList, activeObjectIdx);
        price.text = vehiclepricetext[activeObjectIdx] + "";
	}
    /// <summary>
    /// Going right past the last index wraps back to 0.
    /// </summary>
    public void RightFun()
    {
        activeObjectIdx++;
        if(activeObjectIdx>= vehicleList.Length)
        {
            activeObjectIdx = 0;
        }
        setAllGameObjectFalse(vehicleList);
        setGameObjectActive(vehicleList, activeObjectIdx);
        price.text = vehiclepricetext[activeObjectIdx] + "";

    }
    /// <summary>
    /// With a single vehicle, min and max are both 0: the min branch hides left, then the max
    /// branch shows it again and hides right.
    /// </summary>
    void setLeftRightButtons(int number, int min, int max)
    {
        if (number != min && number != max)
        {
            rightButton.SetActive(true); leftButton.SetActive(true);
        }
        if (number == min)
        {
            leftButton.SetActive(false);
            rightButton.SetActive(true);
        }
        if (number == max)
        {
            rightButton.SetActive(false);
            leftButton.SetActive(true);
        }

    }
    /// <summary>
    /// Grants a flat 100 to TotalEarning per call; Update shows the new total on the next frame.
    /// </summary>
    public void showAd()
    {
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 100);
    }
    /// <summary>
    /// Reached from NextBtnFun only while locked. It offers the unlock dialog when the key is 0 and
    /// TotalEarning covers the price. Otherwise it shows the short-of-cash dialog, as it also does
    /// for any index above 7.
    /// </summary>
    void showDialogs()
    {
        if (activeObjectIdx == 1 && (PlayerPrefs.GetInt("TotalEarning")>= Hero2Price)&&(PlayerPrefs.GetInt("Hero2")==0))
            unlockDialog.SetActive(true);
        else if (activeObjectIdx == 2 && (PlayerPrefs.GetInt("TotalEarning") >= Hero3Price) && (PlayerPrefs.GetInt("Hero3") == 0))
            unlockDialog.SetActive(true);
        else if (activeObjectIdx == 3 && (PlayerPrefs.GetInt("TotalEarning") >= Hero4Price) && (PlayerPrefs.GetInt("Hero4") == 0))
            unlockDialog.SetActive(true);
        else if (activeObjectIdx == 4 && (PlayerPrefs.GetInt("TotalEarning") >= Hero5Price) && (PlayerPrefs.GetInt("Hero5") == 0))
            unlockDialog.SetActive(true);
		else if (activeObjectIdx == 5 && (PlayerPrefs.GetInt("TotalEarning") > Hero5Price) && (PlayerPrefs.GetInt("Hero6") == 0))
			unlockDialog.SetActive(true);
		else if (activeObjectIdx == 6 && (PlayerPrefs.GetInt("TotalEarning") > Hero5Price) && (PlayerPrefs.GetInt("Hero7") == 0))
			unlockDialog.SetActive(true);
		else if (activeObjectIdx == 7 && (PlayerPrefs.GetInt("TotalEarning") > Hero5Price) && (PlayerPrefs.GetInt("Hero8") == 0))
			unlockDialog.SetActive (true);
        else
            insuficientCash.SetActive(true);
    }
    /// <summary>
    /// Indices 1 to 7 can be bought here, 5 to 7 at Hero5Price as showDialogs offers them, and the
    /// price is checked before it is deducted, so this path never takes TotalEarning below zero.
    /// </summary>
    void unlockFunction()
	{
		// Each branch deducts the price, then sets the key to 1, so setLocks clears the lock on
		// the next Update. For example, 3000 with Hero3Price 2000 leaves 1000 and Hero3 = 1.
		if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("TotalEarning") >= Hero2Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Hero2Price);
			PlayerPrefs.SetInt ("Hero2", 1);
			buyBtn.SetActive (false);
			isLocked = true;
		}
		if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("TotalEarning") >= Hero3Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Hero3Price);
			PlayerPrefs.SetInt ("Hero3", 1);
			buyBtn.SetActive (false);
			isLocked = true;
		}
		if (activeObjectIdx == 3 && PlayerPrefs.GetInt ("TotalEarning") >= Hero4Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Hero4Price);
			PlayerPrefs.SetInt ("Hero4", 1);
			buyBtn.SetActive (false);
			isLocked = true;
		}
		if (activeObjectIdx == 4 && PlayerPrefs.GetInt ("TotalEarning") >= Hero5Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Hero5Price);
			PlayerPrefs.SetInt ("Hero5", 1);
			isLocked = true;
		}
		if (activeObjectIdx >= 5 && activeObjectIdx <= 7 && PlayerPrefs.GetInt ("TotalEarning") >= Hero5Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Hero5Price);
			// Builds Hero6, Hero7 or Hero8 from indices 5, 6 or 7.
			PlayerPrefs.SetInt ("Hero" + (activeObjectIdx + 1), 1);
			isLocked = true;
		}
    }
    /// <summary>
    /// Starts from the unlocked state, then at most one branch matches activeObjectIdx and relocks
    /// it if its key is 0; an index of 8 or more always reads unlocked.
    /// </summary>
    void setLocks()
    {
        buyBtn.SetActive(false);
		lockedImage.SetActive (false);
		isLocked = false;
        if (activeObjectIdx == 0 && PlayerPrefs.GetInt("Hero1") == 0) {
            buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
        if (activeObjectIdx == 1 && PlayerPrefs.GetInt("Hero2") == 0) {
            buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
        if (activeObjectIdx == 2 && PlayerPrefs.GetInt("Hero3") == 0) {
            buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
        if (activeObjectIdx == 3 && PlayerPrefs.GetInt("Hero4") == 0) {
            buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
        if (activeObjectIdx == 4 && PlayerPrefs.GetInt("Hero5") == 0) {
            buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
		if (activeObjectIdx == 5 && PlayerPrefs.GetInt("Hero6") == 0) {
			buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
		if (activeObjectIdx == 6 && PlayerPrefs.GetInt("Hero7") == 0) {
			buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
		if (activeObjectIdx == 7 && PlayerPrefs.GetInt("Hero8") == 0) {
			buyBtn.SetActive(true);
			lockedImage.SetActive (true);
			isLocked = true;
		}
    }
    void setAllGameObjectFalse(GameObject[] mlist)
    {
        for(int i=0; i<mlist.Length; i++)
        {
            mlist[i].gameObject.SetActive(false);
        }
    }
    void setGameObjectActive(GameObject[] mlist, int n)
    {
        mlist[n].gameObject.SetActive(true);
    }


    /// <summary>
    /// Hides vehicles 0 through activeObjectIdx, which includes the one LeftFun or RightFun left
    /// active, swaps Lcam for Vcam and returns to level selection after one second.
    /// </summary>
    public void BackButtonFun()
    {
        for (int i = 0; i <= activeObjectIdx; i++)
     {
			vehicleList [i].SetActive (false);
		}
		loading.SetActive (true);
        Lcam.SetActive(false);
        Vcam.SetActive(true);
        StartCoroutine(waitforback());
    }
    public void CashOKBtnFun()
    {
       
        insuficientCash.SetActive(false);
    }
    /// <summary>
    /// unlockFunction may buy nothing if cash is short, yet the total is still rewritten and the
    /// dialog closed either way.
    /// </summary>
    public void UnlockYesFun()
    {
        
        unlockFunction();
		totalEarningTxt.text=" "+ PlayerPrefs.GetInt ("TotalEarning")+" $";
		unlockDialog.SetActive(false);
	}
    public void UnlockNoBtn()
    {
       
        unlockDialog.SetActive(false);
    }
    /// <summary>
    /// isLocked is whatever setLocks left on the last Update, so it matches the vehicle currently
    /// shown.
    /// </summary>
    public void NextBtnFun()
    {
        if (isLocked)
        {
            showDialogs();
        }
        else
        {
            for (int i = 0; i <= activeObjectIdx; i++)
            {
                vehicleList[i].SetActive(false);
            }
            loading.SetActive(true);
            Lcam.SetActive(false);
            Mcam.SetActive(true);
            // Index i writes Vehicle = i+1 for the SetParent scripts, apart from the HeroN unlock
            // keys, so starting a vehicle unlocks no other.
            if(activeObjectIdx==0)
				PlayerPrefs.SetInt("Vehicle", 1);
            else if (activeObjectIdx == 1)
                PlayerPrefs.SetInt("Vehicle", 2);
            else if (activeObjectIdx == 2)
				PlayerPrefs.SetInt("Vehicle", 3);
			else if (activeObjectIdx == 3)
				PlayerPrefs.SetInt("Vehicle", 4);
			else if (activeObjectIdx == 4)
				PlayerPrefs.SetInt("Vehicle", 5);
			// waitforFreeRide writes Vehicle again as index+1 for every index, so indices 5 to 7
			// also end up as 6 to 8 there.
			StartCoroutine (waitforFreeRide ());
		}
    }
    /// <summary>
    /// After one second, swaps this panel and script object for level selection and clears the
    /// loading panel.
    /// </summary>
    IEnumerator waitforback()
    {
        yield return new WaitForSeconds(1);
        vehcicleselectionPanel.SetActive(false);
		vehicleSelectionScript.SetActive (false);
        levelSelectionScript.SetActive(true);
        levelSelectionPanel.SetActive(true);
        loading.SetActive(false);
        StopCoroutine(waitforback());
    }

	/// <summary>
	/// Same panel swap as waitforback, but it also writes Level and texture from the index.
	/// </summary>
	IEnumerator waitforNext()
	{
		yield return new WaitForSeconds (1);
		loading.SetActive (false);
		PlayerPrefs.SetInt ("Level", activeObjectIdx + 1);
		PlayerPrefs.SetInt ("texture", activeObjectIdx);
		mainMenuScript.SetActive (false);
		vehicleSelectionScript.SetActive (false);
		levelSelectionScript.SetActive (true);
		vehcicleselectionPanel.SetActive (false);
		levelSelectionPanel.SetActive (true);
		StopCoroutine (waitforNext ());
	}
	/// <summary>
	/// Level, texture and Vehicle all derive from the index, so picking index 3 stores Level 4,
	/// texture 3 and Vehicle 4 before FreeRide loads.
	/// </summary>
	IEnumerator waitforFreeRide()
	{
		yield return new WaitForSeconds (1);
		PlayerPrefs.SetInt ("Level", activeObjectIdx + 1);
		PlayerPrefs.SetInt ("texture", activeObjectIdx);
		PlayerPrefs.SetInt ("Vehicle", activeObjectIdx + 1);
		Application.LoadLevel("FreeRide");
		StopCoroutine (waitforNext ());
	}

}
