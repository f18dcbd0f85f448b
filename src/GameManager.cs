/*
 * Holds game-wide selections, progress flags and positions in one lazily created instance reached
 * through Instance. It is a plain class, not a component, so the instance lives in a static field
 * rather than on a GameObject and keeps its values across scene loads.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public bool b_FirstTimeGame;
    public bool b_IsFirstTime;
    public bool b_ratingDialogShown;
    //PopulationCar
    public int i_SelectedCar = 1,i_SelectedColor=1;
    public int i_SelectedTyre = 1;
    //Repair Car
    public bool b_OneDirtDone;
    public bool b_TwoDirtDone;
    public bool b_ThreeDirtDone;
    public bool b_FourDirtDone;
    public bool b_FiveDirtDone;
    public bool b_SixDirtDone;
    public bool b_DirstCompleted;

    public bool b_SecondTyreDone;
    public bool b_ThirdTyreDone;
    public bool b_FirstTyreDone;
    public bool b_AllTyreDone;

    public bool b_SoapFirstPos = false;
    public bool b_SoapCompleted= false;
    public bool b_SoapUpdateStopper = false;

    public bool b_WaterShowerDone = false;
    public bool b_WaterShowerFirst = false;
    public bool b_WaterCompleted = false;

    public bool b_TowelDone;
    public bool b_TowelCompleted;

    public bool b_ShinerDone;
    public bool b_ShinerCompleted;

    public bool b_CrackFirstDone;
    public bool b_CrackSecondDone;
    public bool b_AllCrackDone;

    public bool b_ExitDialogEnable;
    public bool b_BtnEnabled;

    public int i_SelectedSticker;
    public int i_SelectedAddon;
    public int i_SelectedLight;
    public int i_SelectedSmiley;
    public int i_SelectedBg;
    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;

    public float f_StickerX;
    public float f_StickerY;
    public float f_SmileyX;
    public float f_SmileyY;
    public float f_AddonX;
    public float f_AddonY;
    public float f_SoapDummyValue;
    public float f_ShowerDummyValue;
    /// <summary>
    /// The dialog name and both tyre strings start empty rather than null, and tyreNum starts as
    /// "0".
    /// </summary>
    public string s_DialogObjectName = string.Empty;
    public string tyreNum = "0";
    public string frontTyre=string.Empty;
    public string backTyre=string.Empty;
    public bool isCarrotEnabled;
    public GameObject HandObject;

    public Vector3 v_LastPosition=Vector3.zero;
    public Vector3 v_CurrentPosition=Vector3.zero;

    //settings
    public int adcount=0;
    public int busColorNum;
    /// <summary>
    /// The constructor is private, so the only way to get an object is through the Instance getter.
    /// </summary>
    private GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            // The first read creates the instance and later reads return the same one; fields
            // without initializers start at false, 0 or null.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
