/*
 * Builds a vertically scrolling level-select map and drags it by touch. Start reads saved
 * progress, places one button per level along lines from LevelLine under the scroll wrapper, adds
 * number labels under a separate text wrapper, centres the camera and scrolls to the current
 * level. TouchBegin records start positions, TouchMoved shifts the scroll wrapper in world units
 * and the labels in viewport units by the same drag within clamped ranges, and TouchEnd keeps the
 * label position. BgDisplaceCalculator shifts the background once accumulated scrolling passes 14
 * units.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelController : MonoBehaviour {
public GameObject LevelButton;
public GameObject LockButton;
public GameObject LevelLabel;
public GUIText Mytest;
public LevelData leveldataScript;
public LeveStructureData LevelStruct;
public LineScript LevelLine;
public CameraFollow CamScript;
public CenterPoint CPscript;
public InfiniteBG Bgscript;
/// <summary>
/// Indexed by level number; Start reads ButtonTransforms[MaxLevel], so the saved "Level" must be
/// below the number of levels.
/// </summary>
private List<Transform> ButtonTransforms = new List<Transform>();
private Vector3 CenterCamPoint = Vector3.zero;
  //variable for scroll back control
    private Vector3 PrimaryWorldTouchPose;
    private Vector3 ScrollCurrentPose;
    private Vector3 PrimaryViewportPoint;
    private Vector3 UpdatedViewportpose;
    private Vector3 TextViewportPoint;
    private Transform Textwrapper;
    private Vector3 scrollPosition;
    private float MaxYValue;
    private float MinYvalue;
    private float MinViewportY;
    private float MaxViewportY;
    private int CompletedLevels;

    public ScrollScript ScrollWrapperScript;
    public Sprite SelectedButtonSP;
    private float WorldScrollyAdjust;
    private float ViewportScrolly;

void Start () {
    // GetInt yields 0 for a missing key, so level 0 stays unlocked on a fresh save.
    CompletedLevels= PlayerPrefs.GetInt("LevelsCompleted");
    int MaxLevel = PlayerPrefs.GetInt("Level");
    Vector2 ButtonDimensions = LevelButton.GetComponent<SpriteRenderer>().sprite.bounds.size;
    int noOfLevels = leveldataScript.Levels.Length;
    Vector3 world3Dpoint = Vector3.zero;
        

    //initial line setup
    LevelLine.InitialLineSetUp(0f, 0, 0f, LevelStruct.LevelStructure.Length + 1, ScrollWrapperScript.transform);
    
    //set bg parent to scroll wrapper
    Bgscript.transform.parent = ScrollWrapperScript.transform;
    
    Vector2[] linePose = new Vector2[3];
    GameObject textWrapper = new GameObject();
    textWrapper.name="TextWrapper";
    Textwrapper = textWrapper.transform;
    Vector2 TextPose = Vector2.zero;
      
    GameObject InstatiatedInstance=LevelButton;
    
    for(int Levels = 0; Levels < leveldataScript.Levels.Length; Levels++){ 
       // Once an index passes CompletedLevels the prefab stays LockButton for all later levels;
       // with CompletedLevels 2, levels 0 to 2 use LevelButton and 3 onward use LockButton.
       if(CompletedLevels<Levels){InstatiatedInstance=LockButton;}
        Vector2 ButtonCords = LevelStruct.LevelStructure[Levels]; 
        // The y component is floored into a segment index and x is doubled; linePose[1] becomes
        // the button position and linePose[2] feeds the centre point.
        int MaxSegmentIndex = Mathf.FloorToInt(ButtonCords.y);
        linePose = LevelLine.CreateLine(MaxSegmentIndex, ButtonCords.x * 2, 0);
        TextPose = CamScript.worldToScreenpoint(linePose[1]);
        
        GameObject CoordinatesHolder = Instantiate(InstatiatedInstance,linePose[1],Quaternion.identity) as GameObject;
          CoordinatesHolder.name = Levels.ToString();
          ButtonTransforms.Add(CoordinatesHolder.transform);
       // Swaps in the selected sprite and hands its renderer to LevelHUDController.refference.
       if(Levels==MaxLevel){
            SpriteRenderer Sr = CoordinatesHolder.GetComponent<SpriteRenderer>();
            LevelHUDController.refference.PreviousSpriteRenderer=Sr;
            Sr.sprite=SelectedButtonSP;
        }
        CoordinatesHolder.transform.parent = ScrollWrapperScript.transform;
        // Guarded because the instantiated prefab may lack a LevelButton component.
        if(CoordinatesHolder.GetComponent<LevelButton>()){
        CoordinatesHolder.GetComponent<LevelButton>().Level = Levels;}
       
       //level label creator at the end
        if(CompletedLevels>=Levels){
        
        GameObject text = Instantiate(LevelLabel,Vector3.zero,Quaternion.identity) as GameObject;
        text.guiText.pixelOffset = TextPose;
        text.guiText.text = (Levels+1).ToString();
        text.transform.parent=textWrapper.transform;
        }
        
       // Overwritten each pass, so the value after the last level is the one used.
       CenterCamPoint = CPscript.FindCenterPoint(linePose[2]);
        }
    //set the camera to center
    Vector3 orient = CenterCamPoint;
    // Y is zeroed so centring moves the camera only along x and z.
    orient.y=0f;
    
    // Offset of the camera target from screen centre in viewport units, subtracted so the labels
    // shift with the buttons.
    Vector3 textorient = CamScript.worldToViewport(orient)-new Vector3(.5f,.5f,0);
    Textwrapper.position-=textorient;
    TextViewportPoint=Textwrapper.position;
    CamScript.UpdateMovePosition(orient);

    //set the BG
    Vector3 ScreenCenter = CamScript.ViewportToWorldPoint(new Vector3(.5f,.5f,0f));
    Bgscript.SetPosition(ScreenCenter);

    //scroll adjust
    scrollPosition = ScrollWrapperScript.transform.position;
    Vector3 SelectedButtonPose = ButtonTransforms[MaxLevel].position;
    float Diff = CPscript.CenterCords.y-CPscript.CenterCords.z;
    Vector3 ScrollPose = ScrollWrapperScript.CurrentPosition();
    // Allowed scroll wrapper y range is 2 to Diff-3 in world units.
    MinYvalue = 2;
    MaxYValue = Diff-3;
          // Target wrapper y puts the selected button at MinYvalue; a button at y = -5 gives 7
          // before clamping.
          float CurrentWorldyPose = MinYvalue-SelectedButtonPose.y;
          // Viewport values minus 0.5 match the centre-relative space of the text wrapper.
          float CurrentViewportyPos = CamScript.worldToViewport(new Vector3(0,CurrentWorldyPose,0)).y-.5f;
        MinViewportY = CamScript.worldToViewport(new Vector3( 0, MinYvalue, 0)).y-.5f;
        MaxViewportY= CamScript.worldToViewport(new Vector3( 0, MaxYValue, 0)).y-.5f;
          TextViewportPoint = Textwrapper.position;
          ScrollCurrentPose = ScrollWrapperScript.CurrentPosition();

     CurrentViewportyPos = Mathf.Clamp(CurrentViewportyPos, MinViewportY, MaxViewportY);
       Textwrapper.position = new Vector3(TextViewportPoint.x,CurrentViewportyPos,TextViewportPoint.z); 
     CurrentWorldyPose = Mathf.Clamp(CurrentWorldyPose, MinYvalue, MaxYValue);

      ScrollWrapperScript.UpdateScrollPosition(new Vector3( ScrollCurrentPose.x, CurrentWorldyPose, ScrollCurrentPose.z));
     // Background shift is measured from the wrapper position before this scroll.
     float YMovemeant = CurrentWorldyPose - ScrollCurrentPose.y;
     BgDisplaceCalculator(YMovemeant);
 } //start ends here

public void TouchBegin(Vector2 BeginPose){
    ScrollCurrentPose = ScrollWrapperScript.CurrentPosition();
    TextViewportPoint = Textwrapper.position;
    PrimaryWorldTouchPose= CamScript.ScreenToWorldPoint(BeginPose);
    PrimaryViewportPoint= CamScript.ScreenToViewportPoint(BeginPose);
}
public void TouchMoved(Vector2 MovingPose){
    Vector3 MoveWorldPoint = CamScript.ScreenToWorldPoint(MovingPose);
    Vector3 MoveViewPortPoint = CamScript.ScreenToViewportPoint(MovingPose);
    Vector3 worldDisplacement = MoveWorldPoint-PrimaryWorldTouchPose;
     Vector3 ViewportDisplacement = MoveViewPortPoint-PrimaryViewportPoint;
     // Only the vertical drag is applied; x and z keep their values from TouchBegin.
     Vector3 finalScrollPose = ScrollCurrentPose +new Vector3(0f, worldDisplacement.y, 0f);
     finalScrollPose.y =Mathf.Clamp(finalScrollPose.y,MinYvalue, MaxYValue);
     //SpriteViewport adjust
     UpdatedViewportpose = TextViewportPoint+ new Vector3(0f,ViewportDisplacement.y, 0f );
     UpdatedViewportpose.y = Mathf.Clamp(UpdatedViewportpose.y, MinViewportY, MaxViewportY);
     Textwrapper.position = UpdatedViewportpose;
     ScrollWrapperScript.UpdateScrollPosition(finalScrollPose);
      // scrollPosition resets only when the background shifts, so this distance accumulates across
      // drags.
      float YMovemeant = ScrollWrapperScript.transform.position.y - scrollPosition.y;
      Debug.Log(YMovemeant);
      BgDisplaceCalculator(YMovemeant);
}

private void BgDisplaceCalculator(float Distance){
      // Beyond 14 units the background moves opposite the scroll sign, and the baseline resets so
      // the next shift needs another 14 units.
      if(Mathf.Abs(Distance) > 14){
        Debug.Log("Over");
        float sign = Mathf.Sign(Distance);
        Vector2 jDir = new Vector2(0, -sign);
        scrollPosition= ScrollWrapperScript.transform.position;
        Bgscript.DisplaceBg(jDir);
        
      }
}
public void TouchEnd(Vector2 EndPose){
   
   // Keeps the last clamped label position after the drag ends.
   TextViewportPoint = UpdatedViewportpose;
}


}
