/*
 * Holds game-wide state in a single shared object that is created on first access: positions, the
 * chosen car, colour and tyre, car-wash progress flags, customisation choices with their x and y
 * offsets, and dialog flags. Code reads and writes the public fields directly through Instance, so
 * a value set in one place is seen everywhere else.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;
	public Vector3 v_LastPosition=Vector3.zero;
	public Vector3 v_CurrentPosition=Vector3.zero;
	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ratingDialogShown;
	public int i_TruckNo=1;
	public int i_TruckColorNo=3;
	public int i_SelectedCar=1;
	public int i_SelectedColor=1;
	public int i_SelectedTyre=1;
	//Car Wash
	public bool b_OneDirtDone,b_TwoDirtDone,b_ThreeDirtDone,b_FourDirtDone,b_FiveDirtDone,b_SixDirtDone;
	public bool b_DirstCompleted;
	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;
	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;
	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;

	/// <summary>
	/// The rack and nail flags start out true, unlike the other car-wash flags, which default to
	/// false.
	/// </summary>
	public bool rack1=true;
	public bool rack2=true;
	public bool rack3=true;
	public bool nail1=true;
	public bool nail2=true;
	public bool nail3=true;
	public bool nail4=true;
	//Car Custom
	public int i_SelectedSticker;
	public int i_SelectedAddon;
	public int i_SelectedLight;
	public int i_SelectedSmiley;
	public int i_SelectedBg;
	
	
	
	public float f_StickerX;
	public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;

	public string s_DialogObjectName=string.Empty;
	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled;
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;
	
	public GameObject HandObject;
	public bool isCarrotEnabled;
	
	
	
	/// <summary>
	/// Being private, the constructor leaves Instance as the only way to get an object.
	/// </summary>
	private GameManager (){
		
	}
	public static GameManager Instance{
		get{
			// Creates the object on the first call; every later call returns that same object.
			if(instance==null){
				instance=new GameManager();
			}

			return instance;
		}
	}
}
