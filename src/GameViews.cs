/*
 * Runs one level of a spot-the-difference game. Start loads the theme music and the level prefab
 * for the current theme, mode and level, then plays a ready-go intro; after that, Update drives a
 * countdown bar from m_UseTime. Clicks on difference regions arrive through DiffClick, which marks
 * an entry in m_ResultDic and either rewards the player (time back, a marker, a completion check)
 * or penalises them (a shake and added time). Two props change the flow: HelpFind reveals the
 * first unfound difference, and IceTime stops the clock for m_IceTime seconds. The level ends
 * through LostGame or ComplectGame, and m_ComplectSec lets only the first of them act until
 * CleanData or ReviveGame clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using UnityEngine.SceneManagement;
using System;
using Firebase.Analytics;
using XLua;
using Engine;
using Util;

[Hotfix]
public class GameViews : LuaMonobehaviour
{	

	public Transform m_Second_UI;
	public GameObject m_GamePrefabParent;
	public GameObject m_GamePrefab;
	[HideInInspector]
	private int m_GameModleType ;
	[HideInInspector]
	public List<GameObject>m_TuOneDiffList = new List<GameObject>();
	[HideInInspector]
	public List<GameObject>m_TuTwoDiffList = new List<GameObject>();
	[HideInInspector]
	public List<GameObject>m_MemoryDiffList = new List<GameObject>();
	/// <summary>
	/// Key is the difference index and value is whether it has been found; it must hold a key for
	/// every index before DiffClick is called, because the Dictionary indexer throws on a missing
	/// key.
	/// </summary>
	public Dictionary<int,bool>m_ResultDic = new Dictionary<int, bool>();
	[HideInInspector]
	public int m_FindNum = 5;//点击要查找的差异号
	private int m_CurrentFindNum ;

	public Image m_TimeSlider ;
	/// <summary>
	/// The memory phase lasts 30 seconds and every timed search phase lasts 40.
	/// </summary>
	private float m_GameMemoryTime = 30 ;
	private float m_GameTime = 40;
	//增加时间
	private float m_AddTime = 10;
	//减少时间
	private float m_ReduceTime = 5;
	/// <summary>
	/// Elapsed seconds, counted up, so the bar shows 1 - used/limit; for example, 10 s into a 40 s
	/// limit gives 0.75.
	/// </summary>
	private float m_UseTime ;
	private int m_MemoryType = 1;//1:记忆阶段、2：寻找阶段
	[HideInInspector]
	public bool isStartGame = false ;
	private static GameViews myInstance;
	//是否冰冻中
	[HideInInspector]
	public bool m_IsIce;
	private float m_IceTime = 20f;//冰冻的时间
	private float m_IceUseTime ;//冰冻倒计时
	public GameObject m_StopGameObject;
	public Text m_FindPropNum;
	public Text m_IcePropNum;
	public GameObject m_IceEffect;
	public GameObject m_IceBtn;
	public GameObject m_ReadyGo;
	//提示
	private bool m_IceIsTip;
	/// <summary>
	/// NoFindOut raises this once per second and FindSure resets it; once it passes 13 the find tip
	/// appears.
	/// </summary>
	private int m_NoFindTime;//记录多久没有找到的时候出现道具提示
	/// <summary>
	/// Guard shared by LostGame, ComplectGame and HelpFind so that a finished level is not ended
	/// twice.
	/// </summary>
	private bool m_ComplectSec;
	public Transform m_AudioTransform;

	/// <summary>
	/// Finds the scene object on first access and caches it in the static field.
	/// </summary>
	public static GameViews Instance
	{
		get
		{
			if (myInstance == null) 
			{
				myInstance = FindObjectOfType( typeof(GameViews)) as GameViews ;
			}
			
			return myInstance ;
		}
	}

    /// <summary>
    /// The clip prefab path adds 1 to the zero-based theme, so theme 0 loads "Prefab/Audio/bgm1";
    /// the instance is parented with worldPositionStays false so it keeps its local layout.
    /// </summary>
    void startBgmAudio()
    {
        PrefabLoader.LoadPrefab("Prefab/Audio/bgm" + (UserBaseInfoControl.Instance.getCurrentTheme() + 1), (obj, data) =>
        {
            GameObject go = Instantiate(obj) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(this.m_AudioTransform.transform, false);
        });

    }
	// Use this for initialization
	void Start ()
	{
        SDKShowAds.Instance.ShowBanner(true);
        startBgmAudio();
        PopDialogControl.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Open");
        BackButtonContrils.type = 5;
		UserBaseInfoControl.Instance.setIsGameBack(true);
		//获取当前模式
		m_GameModleType = UserBaseInfoControl.Instance.getCurrentModle();
		//切图
		ReadyGo();

		CreateGamePrefab(UserBaseInfoControl.Instance.getCurrentTheme(),m_GameModleType,UserBaseInfoControl.Instance.getCurrentLevel());
		RefreshPropNum();
		StartCoroutine(NoFindOut());
	}
	
	/// <summary>
	/// Stops the clock for 1.4 s, then resumes it and slides the banner to x 724 over 0.5 s; the
	/// banner is then hidden and snapped back to x 0 so the next call starts from the same place.
	/// </summary>
	public void ReadyGo()
	{
		AudioManager.PlayEffectAudio("readygo",false,false);
		StopView(true);
		m_ReadyGo.SetActive(true);
		float enTime = 1.4f;
		PopDialogControl.Instance.popSecPageDialog("Effect_Seek/Prefab/Text_Ani/Ready_GO_Ani");
		DG.Tweening.DOTween.Sequence().AppendInterval(enTime).AppendCallback(()=>{
			StopView(false);
			m_ReadyGo.transform.DOLocalMoveX(724,0.5f).OnComplete(()=>{
                m_ReadyGo.SetActive (false);
				m_ReadyGo.transform.DOLocalMoveX(0,0);
			});
		});
	}
	//清除数据
	public void CleanData ()
	{
		m_CurrentFindNum = 0;
		isStartGame = false;
		m_TimeSlider.fillAmount = 1;
		m_UseTime = 0;
		m_MemoryType = 1;
		m_TuOneDiffList.Clear ();
		m_TuTwoDiffList.Clear ();
		m_MemoryDiffList.Clear ();
		m_IceIsTip = false;
		m_NoFindTime = 0;
		m_IsIce = false;//是否冰冻中
		m_IceEffect.SetActive(false);
		m_IceBtn.transform.Find("cd").gameObject.SetActive(false);
		m_ComplectSec = false;
	}

	/// <summary>
	/// Elapsed time only advances while the game runs unfrozen; past 4/5 of m_GameTime (32 of 40 s)
	/// isFirstIce runs every frame, but it acts only once because it clears its stored flag.
	/// </summary>
	void Update ()
	{
		if (isStartGame && !m_IsIce) {
			m_UseTime += Time.deltaTime;
			if(m_UseTime > m_GameTime *4/5f){
				isFirstIce();
			}
			
			switch (m_GameModleType) {
			case GameModleType.MODLE_COMMON:
				if (m_UseTime < m_GameTime) {
					m_TimeSlider.fillAmount = 1 - m_UseTime / m_GameTime;
				} else {
					isStartGame = false;
					LostGame ();
				}
				break;
			case GameModleType.MODLE_COLOR:
				if (m_UseTime < m_GameTime) {
					m_TimeSlider.fillAmount = 1 - m_UseTime / m_GameTime;
				} else {
					isStartGame = false;
					LostGame ();
				}
				break;
			case GameModleType.MODLE_MEMORY:
				// Phase 1 is memorising: once 30 s pass, the clock resets and phase 2 begins with
				// a 40 s limit.
				if (m_MemoryType == 1) {
					if (m_UseTime < m_GameMemoryTime) {
						m_TimeSlider.fillAmount = 1 - m_UseTime / m_GameMemoryTime;
					} else {
						//更改记忆阶段的状态为查找阶段
						m_UseTime = 0;
						m_MemoryType = 2;
						// The -1 x scale cancels the horizontal mirroring of the coming 180° turn,
						// so TuTwo reads the right way round once it is shown.
						m_GamePrefab.transform.Find ("TuTwo").localScale = new Vector3 (-1, 1, 1);
						m_GamePrefab.transform.Find ("TuTwo").DORotate (new Vector3 (0, 180, 0), 1);
						m_GamePrefab.transform.Find ("TuOne").DORotate (new Vector3 (0, 180, 0), 1);
						// Which image is visible switches 0.36 s into the one-second turn, so the
						// swap happens while the images are still rotating.
						DG.Tweening.DOTween.Sequence ().AppendInterval (0.36f).AppendCallback (() => {
							m_GamePrefab.transform.Find ("TuOne").gameObject.SetActive (false);
							m_GamePrefab.transform.Find ("TuTwo").gameObject.SetActive (true);
						});
					}
				} else if (m_MemoryType == 2) {
					if (m_UseTime < m_GameTime) {
						m_TimeSlider.fillAmount = 1 - m_UseTime / m_GameTime;
					} else {
						isStartGame = false;
						LostGame ();
					}
				}
				break;
			default:
				break;

			}
		}
		else if(isStartGame){
			m_IceUseTime-=Time.deltaTime;
			m_IceBtn.transform.Find("cd").Find("Text").GetComponent<Text>().text=m_IceUseTime.ToString("####");
			if(m_IceUseTime <= 0 ){
				m_IsIce = false;
				m_IceEffect.SetActive(false);
				m_IceBtn.transform.Find("cd").gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// 创建差异图片
	/// </summary>
	private void CreateGamePrefab(int theme,int model,int level){
        if (AppConst.channel_type == 1)
        {
            Umeng.GA.StartLevel(theme + "-" + model + "-" + level);
        }
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventLevelStart,
          new Parameter(
            FirebaseAnalytics.ParameterLevelName,
            (theme+1) + "-" + (model) + "-" + (level + 1)));
        Debug.Log (theme+"-"+model+"-"+level);
		CleanLevelPrefab();
		setLastPlayRecord (theme,model,level,0);
        UserBaseInfoControl.Instance.AddHealth(-1);
        MyDebug.Log("isReduce:" + HealthTimeControl.Instance.getIsReduce());

        if (UserBaseInfoControl.Instance.getHealthNum() == LocalDataDefine.LOCAL_KEY_HEALTH_UP-1 && !HealthTimeControl.Instance.getIsReduce())
        {
        }
		// m_GamePrefab is assigned inside the load callback, so code that uses it must run after
		// that callback.
		PrefabLoader.LoadPrefab("Prefab/Theme/"+(theme + 1)+"/"+getModelStr(model)+"/GamePrefab/"+
		                                             (theme+1)+"-"+(model)+"-"+(level+1), 
		                        (obj, data) => 
		                        {
									m_GamePrefab = Instantiate(obj) as GameObject;
									m_GamePrefabParent.SetActive(true);
									m_GamePrefab.SetActive(true);
									m_GamePrefab.transform.SetParent(m_GamePrefabParent.transform, false);
									
								},m_GamePrefabParent.transform);

	}
	//获取当前模式的文件名
	private string getModelStr(int model){
		string str = "common";
		if (model == GameModleType.MODLE_COMMON) {
			str = "common";
		}
		if (model == GameModleType.MODLE_COLOR) {
			str = "color";
		}
		if (model == GameModleType.MODLE_MEMORY) {
			str = "memory";
		}
		return str;
	}
	//找到差异成功
	public void FindSure(int type)
	{
		AudioManager.PlayEffectAudio("sure",false,false);
		m_NoFindTime = 0;
		m_CurrentFindNum++;
		AddTime();
		FindBtnChange(type);
		isComplectGame();
	}
	//找到差异失败
	public void FindError()
	{
		AudioManager.PlayEffectAudio("clickerror",false,false);
		m_GamePrefabParent.transform.DOShakePosition(0.5f,1,10,90,false,true);
		m_GamePrefabParent.transform.DOShakePosition(0.5f,new Vector3(7,7,0),10,90,false,true);
		DG.Tweening.DOTween.Sequence().AppendInterval(0.5f).AppendCallback(()=>{
			m_GamePrefabParent.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		});

		ReduceTime();
		if (GameSet.m_gameShakeState) {
			Handheld.Vibrate ();
		}
	}
	//找到差异替换按钮图片
	private void FindBtnChange(int type ){
		if (m_GameModleType == GameModleType.MODLE_COMMON || m_GameModleType == GameModleType.MODLE_COLOR) {
			AddFindOut(m_TuOneDiffList [type].transform, type);
			AddFindOut(m_TuTwoDiffList [type].transform, type);
		} else if (m_GameModleType == GameModleType.MODLE_MEMORY) {
			AddFindOut(m_MemoryDiffList [type].transform, type);
		}
	}

	/// <summary>
	/// 游戏胜利
	/// </summary>
	public void isComplectGame ()
	{
		if (m_CurrentFindNum == m_FindNum-1) {
			int num= UnityEngine.Random.Range(0,3);
			string str = "Good_Job_Ani";
			switch(num)
			{
				case 0:
					str = "Good_Job_Ani";
					break;
				case 1:
					str = "Well_Done_Ani";
					break;
				case 2:
					str = "You_Got_It_Ani";
					break;
			}

			PopDialogControl.Instance.popSecPageDialog("Effect_Seek/Prefab/Text_Ani/"+str);
		}
		if (m_CurrentFindNum >= m_FindNum) {
			ComplectGame();
		}
	}
	//找到一处成功添加时间
	private void AddTime(){
		if (m_IsIce) {
			return;
		}
		if (m_UseTime - m_AddTime< 0) {
			m_UseTime = 0;
		} else {
			m_UseTime -= m_AddTime;
		}
	}
	//找不到差异时间增加
	private void ReduceTime(){
		if (m_IsIce) {
			return;
		}
		m_UseTime += m_ReduceTime;
	}

	//游戏失败
	public void LostGame ()
	{
		if (!m_ComplectSec) {
            m_ComplectSec = true;
            isStartGame = false;
            m_TimeSlider.fillAmount = 0;
            AudioManager.PlayEffectAudio("lost",false,false);
            if(AppConst.channel_type == 1){
                Umeng.GA.FailLevel(UserBaseInfoControl.Instance.getCurrentTheme() + "-" + UserBaseInfoControl.Instance.getCurrentModle() + "-" + UserBaseInfoControl.Instance.getCurrentLevel());	
            }
            FirebaseAnalytics.LogEvent(
	              FirebaseAnalytics.EventLevelEnd,
	              new Parameter(FirebaseAnalytics.ParameterLevelName,(UserBaseInfoControl.Instance.getCurrentTheme()+1)+"-"+
	              							UserBaseInfoControl.Instance.getCurrentModle()+"-"+
	              							(UserBaseInfoControl.Instance.getCurrentLevel()+1)),
	          	  new Parameter(FirebaseAnalytics.ParameterSuccess, 0));
            SDKShowAds.Instance.isShowAds(3);

            PopDialogControl.Instance.popSecPageDialog("Effect_Seek/Prefab/Text_Ani/Time_Up_Ani");
            DG.Tweening.DOTween.Sequence().AppendInterval(1.0f).AppendCallback(()=>{
				PopDialogControl.Instance.popSecPageDialog("Prefab/Game/Result_lose");
			});
            UnityAdsControl.Instance.showAds();
		}
	}
	//游戏过关
	public void ComplectGame ()
	{
		if (!m_ComplectSec) {
            m_ComplectSec = true;
            isStartGame = false;
            setLastPlayRecord(UserBaseInfoControl.Instance.getCurrentTheme(),UserBaseInfoControl.Instance.getCurrentModle(),UserBaseInfoControl.Instance.getCurrentLevel(),1);
            if(AppConst.channel_type == 1){
                Umeng.GA.FinishLevel(UserBaseInfoControl.Instance.getCurrentTheme() + "-" + UserBaseInfoControl.Instance.getCurrentModle() + "-" + UserBaseInfoControl.Instance.getCurrentLevel());
            }
            FirebaseAnalytics.LogEvent(
              FirebaseAnalytics.EventLevelEnd,
              new Parameter(FirebaseAnalytics.ParameterLevelName,(UserBaseInfoControl.Instance.getCurrentTheme()+1)+"-"+
              							UserBaseInfoControl.Instance.getCurrentModle()+"-"+
              							(UserBaseInfoControl.Instance.getCurrentLevel()+1)),
              new Parameter(FirebaseAnalytics.ParameterSuccess, 1));
            if(AppConst.channel_type == 1){
                SDKShowAds.Instance.ShowAds(2, 0);
            }

            DG.Tweening.DOTween.Sequence ().AppendInterval (0.7f).AppendCallback (() => {
                AudioManager.PlayEffectAudio("win",false,false);
				PopDialogControl.Instance.popSecPageDialog("Prefab/Game/Result_win");
				DataControl.Instance.LocalInfoAddLevle();
                UnityAdsControl.Instance.showAds();
            });
		}
	}

	/// <summary>
	/// Without a prop, nothing happens once the level is over; otherwise the shop opens only on
	/// channel 2.
	/// </summary>
	public void HelpFind(){
		//是否有道具
		if (!UserBaseInfoControl.Instance.FindPropIsEnough ()) {
			if(m_ComplectSec){
				return;
			}
			//道具不足，弹出购买道具
			if (AppConst.channel_type == 2) {
				PopDialogControl.Instance.popSecPageDialog("Prefab/Shop/findshop");
			}
		}
		else{

			// Picks the first unfound key in enumeration order; no prop is spent if every
			// difference is found or the memory phase is still running.
			int index = -1;
			foreach (var item in m_ResultDic) {
				if (!item.Value) {
					index = item.Key;
					break;
				}
			}
			if (index == -1) {
				return ;
			}
			if(m_GameModleType == GameModleType.MODLE_MEMORY && m_MemoryType == 1){
				return ;
			}
			// Set before AddFindOut so these markers get the magnifier; DiffClick clears the flag
			// before its own FindSure path runs.
			showFindEffect = true;
			if (m_GameModleType == GameModleType.MODLE_COMMON || m_GameModleType == GameModleType.MODLE_COLOR) {
				AddFindOut(m_TuOneDiffList [index].transform, index);
				AddFindOut(m_TuTwoDiffList [index].transform, index);
			} else if (m_GameModleType == GameModleType.MODLE_MEMORY) {
				AddFindOut(m_MemoryDiffList [index].transform, index);
			}
			DiffClick(index);
			UserBaseInfoControl.Instance.AddFindProp (-1);
			RefreshPropNum ();
            AudioManager.PlayEffectAudio("find",false,false);
            //统计
            Umeng.GA.Use("find", 1, 0);
            //firebase 统计
            FirebaseAnalytics.LogEvent(
                FirebaseAnalytics.EventSpendVirtualCurrency,
                new Parameter(FirebaseAnalytics.ParameterItemName, "Seek"),
                new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "find"),
                new Parameter(FirebaseAnalytics.ParameterValue, 1));
        }

	}

	/// <summary>
	/// The marker prefab is picked by index + 1 (index 0 loads FindOut_1) and placed beside the
	/// region at its local position; showFindEffect is read when the call is made, not when the 0.4
	/// s delay ends.
	/// </summary>
	public void AddFindOut(Transform findout, int type)
	{
		GameObject goItem = (GameObject)Instantiate(ResourcesLoad.Load("Prefab/Effect/FindOut_"+ (type+1)), Vector3.zero, Quaternion.identity);
		goItem.transform.SetParent(findout.parent, false);
		goItem.transform.localPosition = findout.localPosition;
		if (showFindEffect) {
			DG.Tweening.DOTween.Sequence().AppendInterval(0.4f).AppendCallback(()=>{
				GameObject goItem2 = (GameObject)Instantiate(ResourcesLoad.Load("Effect/Prefab/Magnifier_Effect_01"), Vector3.zero, Quaternion.identity);
				goItem2.transform.SetParent(findout.parent, false);
				goItem2.transform.localPosition = findout.localPosition;

			});
		}
	}
	/// <summary>
	/// Converts a screen point to a local offset from the screen centre, scaled by 720/Screen.width
	/// on both axes; on a 1080x1920 screen a tap at (810, 960) lands at (180, 0). The marker is
	/// destroyed after 0.3 s.
	/// </summary>
	public void AddFindError(Transform findError,Vector2 vec)
	{
        GameObject goItem = (GameObject)Instantiate(ResourcesLoad.Load("Prefab/Effect/Error"), Vector3.zero, Quaternion.identity);
		goItem.transform.SetParent(findError, false);
		int x2 = Screen.width/2;
		int y2 = Screen.height/2;
        MyDebug.Log("x:"+Screen.width/2+"y:"+Screen.height/2);
        goItem.transform.localPosition = new Vector3((vec.x-x2)*720/Screen.width, (vec.y-y2)*720/Screen.width,0);
        DOTween.Sequence().AppendInterval(0.3f).AppendCallback(()=>{
            GameObject.Destroy(goItem);
        });
	}

	//冰冻
	public void IceTime(){
		if (m_IsIce) {
			return;
		}
		if(!UserBaseInfoControl.Instance.IcePropIsEnough()){
			//是否有道具
			if (AppConst.channel_type == 2) {
				PopDialogControl.Instance.popSecPageDialog("Prefab/Shop/iceshop");
			}
			return ;
		}
		m_IsIce = true;
		m_IceUseTime = m_IceTime;
		AudioManager.PlayEffectAudio("ice",false,false);
		UserBaseInfoControl.Instance.AddIceProp(-1);
		RefreshPropNum();
		m_IceEffect.SetActive(true);
		m_IceEffect.GetComponent<Image>().fillAmount = 0;
		m_IceEffect.GetComponent<Image>().DOFillAmount(1,2.5f);
		// The cd overlay drains linearly over m_IceTime, the same length as the countdown in
		// Update.
		m_IceBtn.transform.Find("cd").GetComponent<Image>().fillAmount = 1;
		m_IceBtn.transform.Find("cd").gameObject.SetActive(true);
		m_IceBtn.transform.Find("cd").GetComponent<Image>().DOFillAmount(0,m_IceTime).SetEase(Ease.Linear);
        //统计
		Umeng.GA.Use("ice", 1, 0);
		//firebase 统计
		FirebaseAnalytics.LogEvent(
		    FirebaseAnalytics.EventSpendVirtualCurrency,
		    new Parameter(FirebaseAnalytics.ParameterItemName, "Seek"),
		    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "ice"),
		    new Parameter(FirebaseAnalytics.ParameterValue, 1));

    }
	//点击差异图片
	public void DiffClick(int type)
	{
		if (!m_ResultDic[type]) {
			showFindEffect = false;
			//找完差异
			m_ResultDic[type] = true;
			FindSure(type);
		} else {
			//没找到差异
			FindError();
		}
		
	}
	//显示暂停
	public void ShowStopView(bool isShow)
	{
		isStartGame = !isShow;
		m_StopGameObject.SetActive(isShow);
	}
	//关闭游戏界面按钮
	public void StopView(bool isShow)
	{
		isStartGame = !isShow;
	}
	//再来一局
	public void RePalyGame(){
		CleanData ();
		CleanLevelPrefab ();
		m_GameModleType = UserBaseInfoControl.Instance.getCurrentModle();
		CreateGamePrefab(UserBaseInfoControl.Instance.getCurrentTheme(),m_GameModleType,UserBaseInfoControl.Instance.getCurrentLevel());
		if(!isFirstMode()){
			ReadyGo ();
		}
	}

	public void FirstModeTipBack(){
		ShowStopView(false);
		ReadyGo ();
	}

	//是否为一次后出现教程
	public bool isFirstMode(){
		if (Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_COLOR, true)
		    && UserBaseInfoControl.Instance.getCurrentModle() == GameModleType.MODLE_COLOR) {
			Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_COLOR,false);
			PopDialogControl.Instance.popSecPageDialog("Prefab/Guild/colorGuildTip");
			ShowStopView(true);
			return true;
		}
		if (Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_MEMORY, true)
		    && UserBaseInfoControl.Instance.getCurrentModle() == GameModleType.MODLE_MEMORY) {
			Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_MEMORY,false);
			PopDialogControl.Instance.popSecPageDialog("Prefab/Guild/memoryGuildTip");
			ShowStopView(true);
			return true;
		}
		return false;
	}
	//游戏第一次玩出现提示
	public void isFirstIce(){
		bool isFirstTip = Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_FIRSTPLAYICE, true);
		if(isFirstTip){
			Util.Singleton<LocalDataManager>.Instance.setBoolValue (LocalDataDefine.LOCAL_FIRSTPLAYICE, false);
			PopDialogControl.Instance.popSecPageDialog("Prefab/Guild/IcePropTip");
			ShowStopView (true);
		}
	}

	//进入下一关
	public void NextLevleGame(){
		UserBaseInfoControl.Instance.setCurrentLevel (UserBaseInfoControl.Instance.getCurrentLevel()+1);
		if(UserBaseInfoControl.Instance.getCurrentLevel() < DataControl.Instance.GetInfoLevel(UserBaseInfoControl.Instance.getCurrentTheme(),UserBaseInfoControl.Instance.getCurrentModle())){

			RePalyGame();
		}
	}

	//清除差异图片
	public void CleanLevelPrefab()
	{
		RectTransform[] tran = m_GamePrefabParent.GetComponentsInChildren<RectTransform>();
		foreach(RectTransform t in tran)
		{
			if(t.name!="Game_Prefab")
			{
				Destroy(t.gameObject);
			}
		}
	}
	//刷新道具数量
	public void RefreshPropNum(){
		m_FindPropNum.text = UserBaseInfoControl.Instance.getFIndPropNum().ToString();
		m_IcePropNum.text = UserBaseInfoControl.Instance.getIcePropNum().ToString();

	}
	//商店界面 start
	public void Showshop(){

		PopDialogControl.Instance.popSecPageDialog ("Prefab/Shop/shop");
	}
	//商店界面 End
	
	IEnumerator NoFindOut(){
		while (true) {
			yield return new WaitForSeconds (1f);
			if (m_GameModleType == GameModleType.MODLE_MEMORY && m_MemoryType == 1) {
				continue;
			}
			m_NoFindTime++;
			if(m_NoFindTime > 13){
				m_NoFindTime = 0;
				ShowPropTip(2);
			}
		}
	}

	//type 1为冰冻道具，2为查找道具
	public void ShowPropTip(int type){
		if (!GameSet.m_gameTipState) {
			return ;
		}
		string str = "Prefab/Game/IceTip" + UserBaseInfoControl.Instance.getLanguage();
		if(type == 1){
			str = "Prefab/Game/IceTip" + UserBaseInfoControl.Instance.getLanguage();
		}
		if(type == 2){
			str = "Prefab/Game/FindTip" + UserBaseInfoControl.Instance.getLanguage();
		}
		GameObject obj = GameObject.Instantiate (ResourcesLoad.Load (str)) as GameObject;
		obj.transform.SetParent (m_GamePrefabParent.transform, false);
		if (type == 2) {
			switch(m_FindNum){
			case 6:
				obj.transform.localPosition = new Vector3 (-286, -549, 0);
				break;
				case 5:
				obj.transform.localPosition = new Vector3 (-286, -410, 0);
					break;
				case 4:
				obj.transform.localPosition = new Vector3 (-286, -260, 0);
					break;
				case 3:
				obj.transform.localPosition = new Vector3 (-286, -115, 0);
					break;

			}
		}
		if (type == 2) {
			ShowPropFindShake ();
		}
	}

	//闪烁遮罩

	public void ShowPropFindShake(){

	}

	//复活重新开始
	public void ReviveGame()
	{
		m_UseTime = 0;
		isStartGame = true;
		m_ComplectSec = false;
	}

	//显示最后一次游戏记录
	public void setLastPlayRecord(int theme,int model,int level,int isComplect){
		LastPlayRecord info = new LastPlayRecord ();
		info.theme = theme;
		info.model = model;
		info.level = level;
		info.iscomplect = isComplect;
		UserBaseInfoControl.Instance.setLastPlayRecord (info);
		Util.Singleton<SaveDataManager>.Instance.SaveLastPlayRecord ();
	}
	/// <summary>
	/// Set by HelpFind, read by AddFindOut and cleared by DiffClick.
	/// </summary>
	public bool showFindEffect= false;
}
