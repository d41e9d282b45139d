using CnControls;
using LitJson;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/*
 * Đây là class để xử lý logic trong toàn bộ game  
 * Chứa các biến cũng như các hàm cơ bản cho toàn bộ thể loại
 * @since : 1.0
 * */

public class PlayerController : BrineZoObject
{
    /// <summary>
    /// Maximum number of areas a bot is active in; read elsewhere, this class only stores it.
    /// </summary>
    public int botActiveArea = 4;

    [Header("Block Jump")]
    public bool _isBlockJump = false;

    //create access to Player controller
    //Khởi tạo 1 Player controller
    public static PlayerController Instance;

    //Biến kịch bản khởi tạo
    public bool _isUpdateAllDone = true; //Biến kịch bản chạy xong, xong mới chạy tiếp

    //Thời gian time out game chết tại 1 chỗ
    public readonly float DefaultTimeCountDown = 31;
    [Header("Number DonwSize")]
    public float numberDown = 25;

    //cheat
    [Header("Cheat Exp Main")]
    public float expMain = 10;

    //Bug prefab
    public GameObject TimeTool;
    //DefaultBugItem
    public BugDefaultItemList defaultItemList;
    //Danh sách map lưu trữ thông tin
    public List<BugPositonModel> listPosition;
    //Danh sách kill tracking item
    public List<KillNameModel> listKillName;
    //Khởi tạo thông tin
    public bool Inited = false;

    //Có bật online mode không
    public bool isOnlineModeActive = false;

    //Bug Top 1 - DEF_BUG
    public Character BugTop1;
    //Bug Top 2 - DEF_BUG
    public Character BugTop2;
    //Bug Top 3 - DEF_BUG
    public Character BugTop3;

    //Thông số BUG mặc định và cũng là protected
    //Nó đồng thời là thông số mặc định cho tất cả đối tượng chơi
    //BUG_SETTING_DEFAULT
    public BugDefaultModel bugDefaultModel;
    //Số lượng bug show lên top
    public int numShowTopPlayer = 3;

    //MultiplayerGame để quản lí thông tin khi đang chơi game
    public MultiplayerGame multiplayerGame_ref;

    public float TimeGamePlay = 0;

    //Số bot trong game
    private int _totalBot = 0;
    //Số lượng bot online
    public int totalBotOnline = 0;
    //Số lượng bot ofline
    public int totalBotOff = 0;

    //Biến kịch bản để game ngừng chạy vì 1 lí do nào đó
    public bool _isStopGame = false;

    //Game kết thúc
    public bool _isOverGame = false;

    // fake online 
    public bool _isFakeOnline = false;

    //Game có đang chạy không
    public bool _isGameRunning = false;

    //Ghêm pause khi out focus
    public bool isPaused = false;

    //Danh sách bug top
    public List<int> _listTop;

    //Thời gian kết thú game
    private float TimeEndRoom;
    //Thời gian hiện tại của phòng game
    private float TimeOfRoom { get { return MultiplayerGame.Instance.TimeOfRoom; } set { MultiplayerGame.Instance.TimeOfRoom = value; } }

    private int countFindMatch = 0;

    /// <summary>
    /// Registers the singleton, sizes the tween pool and caps rendering at 30 fps before anything
    /// else runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        //Khởi tạo singleton
        this.CreateSingleton(ref Instance, false, true);

        //Khởi tạo trình hiệu ứng của unity
        LeanTween.init(800);

        //Giới hạn số lượng frame render
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;//fixed 30
    }

    /*
        * Để lấy tổng số lượng item bug
        * @params is empty
        * @version : 1.0
        */
    public int GetTotalBot()
    {
        return _totalBot;
    }

    //Out focus game
    public void Outforcus()
    {
        _isStopGame = true;
        UIException.Instance.MoveIn(4);
        multiplayerGame_ref.CheckClearRoom();

        isPaused = false;

    }

    /*
        * Hàm này được gọi liên tục trong suốt quá trình game
        * @params is empty
        * @version : 1.0
        */
    private void Update()
    {
        //Kiểm tra khởi tạo, dừng game và cập nhật xong
        if (!_isUpdateAllDone || _isStopGame)
        {
            return;
        }

        //Bắt đầu đang chạy, 1 cho tiếp
        _isUpdateAllDone = false;

        //pause
        if (isOnlineModeActive && isPaused)
        {
            Outforcus();
            return;
        }

        //Nếu game đã khởi tạo thì
        if (Inited)
        {
            if (isOnlineModeActive)
            {
                //online
                if (!_isFakeOnline)
                {
                    // On lost network the frame still finishes its updates; the stop flag takes
                    // effect from the next frame.
                    if (!StartGameManager.Instance.CheckNetWork())
                    {
                        //mất kết nối mạng
                        //Dialog thoát ra
                        _isStopGame = true;
                        Debug.Log("<===## Error No Internet!");
                        UIException.Instance.MoveIn(5);
                    }

                    //update logic
                    multiplayerGame_ref.UpdateMulti();

                    //chi tiết nhân vật
                    UpdateMainChar();

                    //hành vi bot ref
                    PlayerManager.Instance.UpdateBotRef();

                    //update player BOT
                    PlayerManager.Instance.UpdatePlayer();
                    // Real online: the match clock comes from the multiplayer logic, so TimeOfRoom
                    // is not advanced here.
                    UpdateTopScore();
                }
                else
                {
                    //chi tiết nhân vật
                    UpdateMainChar();

                    //hành vi bot ref
                    PlayerManager.Instance.UpdateBotRef();

                    UpdateTopScore();


                    //update time
                    TimeOfRoom += Time.deltaTime;

                    MultiplayerGame.Instance.UpdateTimeInGame(TimeOfRoom);
                }
            }
            else
            {
                //chi tiết nhân vật
                UpdateMainChar();

                //hành vi bot ref
                PlayerManager.Instance.UpdateBotRef();

                UpdateTopScore();


                //update time
                TimeOfRoom += Time.deltaTime;

                MultiplayerGame.Instance.UpdateTimeInGame(TimeOfRoom);
            }

            //Hiện chữ chết trên màn hình UI
            TextKillManager.Instance.UpdateTextKill();

            //Game đang chạy
            _isGameRunning = true;
        }

        //Kết thúc update
        _isUpdateAllDone = true;
    }

    /*
        * Hàm khởi tạo và được gọi khi vào game
        * @params is empty
        * @version : 1.0
        */
    public void Init()
    {

        //Xóa tất cả item trong game nếu có
        RemoveAllThingInMap();

        //Khởi tạo default item lưu trữ ở game
        defaultItemList = new BugDefaultItemList();

        //Khởi tạo hiệu ứng Design
        InitDesign();

        //Load List Positon
        listPosition = new List<BugPositonModel>();

        //load list killname
        listKillName = new List<KillNameModel>();

        //Reset khởi tao thông tin
        Inited = false;

        //Dừng nhạc nền
        MusicGameController.Instance.MusicBackGroudStop();

        //game chơi chưa over
        _isOverGame = false;

        //Số lượng bug
        _totalBot = PlayerManager.Instance.GetTotalBot();

        //Lưu thông tin tên người chơi mỗi lần chơi game
        StartGameManager.Instance._saveGame.Name = StartGameManager.Instance.inputName.text;

        //Lưu thông tin Player
        SaveGameManager.SaveGame();

        //khởi tao file name bug
        NameBugManager.Instance.Init();
        //reload partical
        ParticalManager.Instance.Init();

        //Add food if have no food
        if (FoodManager.Instance._listFood.Count < 1)
        {
            //Food
            FoodManager.Instance.Init();
            //Add all Thing in map food
            FoodManager.Instance.AddFood();
        }


        //Khởi tạo UI
        UIManager.Instance.Init();



        //Kiểm tra game offline hay online
        if (isOnlineModeActive)
        {
            Debug.Log($"FirebaseRemoteController.Instance.Get_OnlineMode_Active : {FirebaseRemoteController.Instance.Get_OnlineMode_Active()}");
            // Fake online is used when remote config disables online, the device quality disables
            // it, the tutorial is unfinished, fake matches are still owed, or Firebase is
            // unavailable.
            if (FirebaseRemoteController.Instance.Get_OnlineMode_Active() == 0 || QualitySettingManager.Instance.IsDisableOnline()
                || !StartGameManager.Instance._saveGame._isDoneTutorial || MultiplayerGame.Instance._count_fake_online > 0 || !FirebaseManager.Instance.IsFirebaseAvailable())
            {
                // Each fake match consumes one owed fake match; the counter never goes below 0.
                MultiplayerGame.Instance._count_fake_online--;
                if (MultiplayerGame.Instance._count_fake_online < 0)
                {
                    MultiplayerGame.Instance._count_fake_online = 0;
                }

                InitOnlineFakeFirst();
            }
            else
            {
                //0 off - 1 online
                List<int> balance = FirebaseRemoteController.Instance.GetFIREBASE_CONTROL_BALANCE();
                Debug.Log(string.Format("<===### BALANCE {0}/{1}", balance[0].ToString(),
                                                                 StartGameManager.Instance.countOnlinePlay.ToString()));

                if (balance[0] == 0)
                {
                    FirebaseManager.Instance.StartFindMatchUpdate();
                }
                else if (balance[0] == 1)
                {
                    // Clamps the play count to the last entry so later matches reuse the final
                    // chance.
                    if (StartGameManager.Instance.countOnlinePlay > balance.Count - 1)
                    {
                        StartGameManager.Instance.countOnlinePlay = balance.Count - 1;
                    }

                    int randomValue = UnityEngine.Random.Range(0, 100);
                    Debug.Log(string.Format("<===### Check BALANCE : {0}/{1}", balance[StartGameManager.Instance.countOnlinePlay],
                                                                    randomValue));

                    // Random value 0–99 against chance+1: for an entry of 30, values 0–30 win, so
                    // 31 of 100 rolls go to real matchmaking.
                    if (randomValue < balance[StartGameManager.Instance.countOnlinePlay] + 1)
                    {
                        FirebaseManager.Instance.StartFindMatchUpdate();
                    }
                    else
                    {
                        InitOnlineFakeFirst();
                    }

                }
                else
                {
                    FirebaseManager.Instance.StartFindMatchUpdate();
                }

            }

            //update online
            StartGameManager.Instance.countOnlinePlay++;

        }
        else
        {
            BoomManager.Instance.Init();
            BoomManager.Instance.AddBoomOffLine();

            //Add main bug
            MainCharacterController.Instance.Init(0, -1);

            //Spawn food auto
            SearchFoodManager.Instance.Init();

            //Add Map Area
            MapManager.Instance.Init();

            //Add Player
            PlayerManager.Instance.Init();

            //Set main camera vào vị trí BUG main
            CameraControl.Instance.OnInit(bugDefaultModel.Camera);

            //Khởi tạo TextKillManager
            TextKillManager.Instance.Init();

            //Scoremanager
            ScoreManager.Instance.Init();

            //Time end room
            TimeEndRoom = FirebaseRemoteController.Instance.Get_Match_Seconds();

            //Khởi tạo xong
            Inited = true;

            LogFindMath(AnalyticConstant.EVENT_OFFLINE);
        }

        // Finishing any first entry marks the tutorial done, so the next online entry may use real
        // matchmaking.
        if (!StartGameManager.Instance._saveGame._isDoneTutorial)
        {
            StartGameManager.Instance._saveGame._isDoneTutorial = true;
            SaveGameManager.SaveGame();
        }
    }

    /// <summary>
    /// Logs one of five chart-play events by how many matches were started; from the sixth call on,
    /// the count is held at 5 and nothing is logged.
    /// </summary>
    public void LogFindMath(string valueLog)
    {
        if (countFindMatch > 5)
        {
            countFindMatch = 5;
        }

        switch (countFindMatch)
        {
            case 0:
                FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_CHART_PLAY_1(valueLog);
                break;
            case 1:
                FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_CHART_PLAY_2(valueLog);
                break;
            case 2:
                FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_CHART_PLAY_3(valueLog);
                break;
            case 3:
                FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_CHART_PLAY_4(valueLog);
                break;
            case 4:
                FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_CHART_PLAY_5(valueLog);
                break;
            default:
                break;
        }

        countFindMatch++;
    }

    /*
     * Hàm khởi tạo lại game bị treo và cần thực hiện reset
     */
    public void ExceptionInit()
    {
        _isStopGame = true;

        //Xóa tất cả item trong game nếu có
        RemoveAllThingInMap();

        //Khởi tạo default item lưu trữ ở game
        defaultItemList = new BugDefaultItemList();

        //Khởi tạo hiệu ứng Design
        InitDesign();

        //Load List Positon
        listPosition = new List<BugPositonModel>();

        //load list killname
        listKillName = new List<KillNameModel>();

        //clear textkill
        TextKillManager.Instance.Init();

        //Reset khởi tao thông tin
        Inited = false;

        //Dừng nhạc nền
        MusicGameController.Instance.MusicBackGroudStop();

        //game chơi chưa over
        _isOverGame = false;

        //Số lượng bug
        _totalBot = PlayerManager.Instance.GetTotalBot();

        //Lưu thông tin tên người chơi mỗi lần chơi game
        StartGameManager.Instance._saveGame.Name = StartGameManager.Instance.inputName.text;

        //Lưu thông tin Player
        SaveGameManager.SaveGame();

        //khởi tao file name bug
        NameBugManager.Instance.Init();
        //reload partical
        ParticalManager.Instance.Init();

        //Add food if have no food
        if (FoodManager.Instance._listFood.Count < 1)
        {
            //Food
            FoodManager.Instance.Init();
            //Add all Thing in map food
            FoodManager.Instance.AddFood();
        }


        //Khởi tạo UI
        UIManager.Instance.Init();

        InitOnlineFakeFirst();

        StartGameManager.Instance.countOnlinePlay++;
    }

    /// <summary>
    /// Reset Game Offline
    /// </summary>
    public void ResetGameOffline()
    {
        _isOverGame = false;

        //Số lượng bug
        _totalBot = PlayerManager.Instance.GetTotalBot();

        foreach (PlayerCharacter item in PlayerManager.Instance._listPlayer)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }

        // Lists are replaced after destroying so later passes do not see destroyed entries.
        PlayerManager.Instance._listPlayer = new List<PlayerCharacter>();

        foreach (TextMesh item in NameBugManager.Instance._listText)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }

        NameBugManager.Instance._listText = new List<TextMesh>();

        ParticalManager.Instance.RemoveAllParticle();

        listPosition = new List<BugPositonModel>();

        //load list killname
        listKillName = new List<KillNameModel>();
        TextKillManager.Instance.ResetTextKill();

        //Add Player
        PlayerManager.Instance.Init();

        //Add main bug 
        MainCharacterController.Instance.ReInitMain(-1);

        TimeEndRoom = FirebaseRemoteController.Instance.Get_Match_Seconds();
        // Offline rounds restart their clock at 0.
        TimeOfRoom = 0;


        //Khởi tạo xong
        _isStopGame = false;
        _isUpdateAllDone = true;
        Inited = true;
    }

    /// <summary>
    /// First entry into a fake online match: builds the full world like offline, hides the loading
    /// screen and starts the loop.
    /// </summary>
    public void InitOnlineFakeFirst()
    {
        _isFakeOnline = true;

        Debug.Log("<===### InitOnlineFake: ");

        //Số lượng bug
        _totalBot = PlayerManager.Instance.GetTotalBot();

        //stop match making
        FirebaseManager.Instance.StopFindMatch();

        //Add boom
        BoomManager.Instance.AddBoomOffLine();

        //Add main bug
        MainCharacterController.Instance.Init(0, -1);

        //Spawn food auto
        SearchFoodManager.Instance.Init();

        //Add Map Area
        MapManager.Instance.Init();

        //Add Player
        PlayerManager.Instance.Init();

        //Set main camera vào vị trí BUG main
        CameraControl.Instance.OnInit(bugDefaultModel.Camera);


        //Khởi tạo TextKillManager
        TextKillManager.Instance.Init();

        //Scoremanager
        ScoreManager.Instance.Init();

        //Time end room
        TimeEndRoom = FirebaseRemoteController.Instance.Get_Match_Seconds();
        // Starts the clock 0–30 s in, so the match looks as if it was joined while running.
        TimeOfRoom = UnityEngine.Random.Range(0f, 30f);

        // After 1.5 s the in-game UI slides in and the loading background fades from alpha 1 to 0
        // over 0.5 s.
        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(1.5f, () =>
        {
            PanelInGame.Instance.UIInGameMoveIn();

            if (GameDefineConstant.Instance.particalBg == SettingConstant.PARTICAL_BG_OFF)
            {
                PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(false);
            }

            LeanTween.value(1, 0, 0.5f).setEaseLinear()
            .setOnUpdate((float value) =>
            {
                Color startColor = StartGameManager.Instance.ImgBackGroup.color;
                startColor.a = value;

                StartGameManager.Instance.ImgBackGroup.color = startColor;
                StartGameManager.Instance.skeLoading.color = startColor;
            }).setOnComplete(() =>
            {
                // Once faded, the background must stop catching raycasts or it would block input.
                StartGameManager.Instance.ImgBackGroup.raycastTarget = false;
                StartGameManager.Instance.skeLoading.gameObject.SetActive(false);

                StartGameManager.Instance.DisActivePanel();
            });
        }));

        //Khởi tạo xong
        _isStopGame = false;
        _isUpdateAllDone = true;
        Inited = true;

        LogFindMath(AnalyticConstant.EVENT_FAKE_ONLINE);
    }

    /// <summary>
    /// Only fake online method
    /// </summary>
    public void InitOnlineFake()
    {
        FirebaseManager.Instance.StopFindMatch();

        _isFakeOnline = true;

        _totalBot = PlayerManager.Instance.GetTotalBot();

        Debug.Log("<===### InitOnlineFake: : " + _totalBot);

        //Add boom
        BoomManager.Instance.AddBoomOffLine();

        //Add main bug 
        MainCharacterController.Instance.ReInitMain(-1);

        //Add Player
        PlayerManager.Instance.Init();

        //Time end room
        TimeEndRoom = FirebaseRemoteController.Instance.Get_Match_Seconds();
        // Restarted fake matches start 0–15 s in, a shorter offset than the first fake match.
        TimeOfRoom = UnityEngine.Random.Range(0f, 15f);

        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(1.5f, () =>
            {
                PanelInGame.Instance.UIInGameMoveIn();

                if (GameDefineConstant.Instance.particalBg == SettingConstant.PARTICAL_BG_OFF)
                {
                    PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(false);
                }

                LeanTween.value(1, 0, 0.5f).setEaseLinear()
                .setOnUpdate((float value) =>
                {
                    Color startColor = StartGameManager.Instance.ImgBackGroup.color;
                    startColor.a = value;

                    StartGameManager.Instance.ImgBackGroup.color = startColor;
                    StartGameManager.Instance.skeLoading.color = startColor;
                }).setOnComplete(() =>
                {
                    StartGameManager.Instance.ImgBackGroup.raycastTarget = false;
                    StartGameManager.Instance.skeLoading.gameObject.SetActive(false);

                    StartGameManager.Instance.DisActivePanel();
                });
            }));


        //Khởi tạo xong
        _isStopGame = false;
        _isUpdateAllDone = true;
        Inited = true;

        LogFindMath(AnalyticConstant.EVENT_FAKE_ONLINE);

    }


    //Chơi lại game
    public void ResetGameOnline()
    {
        Inited = false;
        RemoveAllThingInMap();

        if (FirebaseRemoteController.Instance.Get_OnlineMode_Active() == 0 || QualitySettingManager.Instance.IsDisableOnline() || MultiplayerGame.Instance._count_fake_online > 0 || !FirebaseManager.Instance.IsFirebaseAvailable())
        {
            MultiplayerGame.Instance._count_fake_online--;
            if (MultiplayerGame.Instance._count_fake_online < 0)
            {
                MultiplayerGame.Instance._count_fake_online = 0;
            }

            InitOnlineFake();
        }
        else
        {
            //0 off - 1 online
            List<int> balance = FirebaseRemoteController.Instance.GetFIREBASE_CONTROL_BALANCE();
            Debug.Log(string.Format("<===### BALANCE {0}/{1}", balance[0].ToString(),
                                                             StartGameManager.Instance.countOnlinePlay.ToString()));

            if (balance[0] == 1)
            {
                if (StartGameManager.Instance.countOnlinePlay > balance.Count - 1)
                {
                    StartGameManager.Instance.countOnlinePlay = balance.Count - 1;
                }

                int randomValue = UnityEngine.Random.Range(0, 100);
                Debug.Log(string.Format("<===### Check BALANCE : {0}/{1}", balance[StartGameManager.Instance.countOnlinePlay],
                                                                randomValue));

                if (randomValue < balance[StartGameManager.Instance.countOnlinePlay] + 1)
                {
                    //online
                    multiplayerGame_ref.InitReset();
                    _isOverGame = false;
                }
                else
                {
                    //fake online
                    InitOnlineFake();
                }

            }
            else
            {
                // Explicitly clears the fake flag, which a previous fake match may have left set.
                _isFakeOnline = false;

                //online
                multiplayerGame_ref.InitReset();
                _isOverGame = false;
            }
        }


        //update online
        StartGameManager.Instance.countOnlinePlay++;
    }

    /// <summary>
    /// Xóa tất cả thứ ở trong map
    /// </summary>
    public void RemoveAllThingInMap()
    {
        foreach (PlayerCharacter item in PlayerManager.Instance._listPlayer)
        {
            if (item != null)
            {
                // Each player's life coroutine is stopped before its object is destroyed.
                if (item.coroOnlive != null)
                {
                    StopCoroutine(item.coroOnlive);
                }

                Destroy(item.gameObject);
            }
        }
        PlayerManager.Instance._listPlayer = new List<PlayerCharacter>();

        foreach (TextMesh item in NameBugManager.Instance._listText)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }

        BoomManager.Instance.RemoveAllBoom();
        BoomManager.Instance.Init();

        NameBugManager.Instance._listText = new List<TextMesh>();

        MainCharacterController.Instance.botRefArea = new List<int>();

        ParticalManager.Instance.RemoveAllParticle();

        listPosition = new List<BugPositonModel>();

        //load list killname
        listKillName = new List<KillNameModel>();
        TextKillManager.Instance.ResetTextKill();

        //Remove all bot
        BOTManager.Instance.RemoveAllBot();

        //Số lượng bug
        _totalBot = PlayerManager.Instance.GetTotalBot();

        //Khởi tạo xong
        _isStopGame = false;
        _isUpdateAllDone = true;
    }

    /*
        * Hàm thêm số toảng số mạng bị kill
        * @params BugKill
        * @params BugDie
        * @version : 1.0
        */
    public void AddTextKill(string BugKill, string BugDie)
    {
        //add to list
        listKillName.Add(new KillNameModel(BugKill, BugDie));
        //force text to show new informations
        TextKillManager.Instance.startClear = true;
    }

    /** 
      *  Hàm này để xử lí tất cả mọi thứ liên quan tới nhân vật chính trong game
      *  @params None
      *  @version : 1.0
      * */
    public void UpdateMainChar()
    {
        //Thay đổi vị trí của con bug trong game
        Vector3 moveInput = new Vector3(CnInputManager.GetAxisRaw("Horizontal"), CnInputManager.GetAxisRaw("Vertical"), 0);

        //Gọi hàm cập nhật vị trí cho con bug
        MainCharacterController.Instance.UpdateMainRun(moveInput);

        //Check nhảy
        MainCharacterController.Instance.CheckJumpTouch();

        //Nhảy bằng phím SPACE
        if (Input.GetKeyDown(KeyCode.Space))
        {
            MainCharacterController.Instance.Jump();
        }


        //Debug
        if (Input.GetKeyDown(KeyCode.Q))
        {
            _isStopGame = true;
            PanelInGame.Instance.GameOver();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            _isStopGame = false;
        }

        //Khởi tạo camera Offest cho nhân vật
        CameraControl.Instance.UpdateCamare();

    }

    /*
    * Hàm tính khoảng cách 2 điểm
    * @params positionA
    * @params positionB
    * @version : 1.0
    */
    public float BugDistance(Vector3 positionA, Vector3 positionB)
    {
        Vector2 pointA = new Vector2(positionA.x, positionA.y);
        Vector2 pointB = new Vector2(positionB.x, positionB.y);

        return Vector2.Distance(pointA, pointB);
    }

    /*
       * Để lấy BugID
       * @params is empty
       * @version : 1.0
       */
    public int getBugID()
    {
        // The next ID equals the current count, so IDs are 0, 1, 2... only while positions are
        // never removed.
        return listPosition.Count;
    }

    /*
    * Cập nhật Top Score 
    * @params None
    * @version : 1.0
    */
    public void UpdateTopScore()
    {
        _listTop = new List<int>(); //empty list
        List<BugPositonModel> ranking = listPosition.OrderByDescending(id => id.character.bugScore).ToList();
        // Requires at least numShowTopPlayer entries in listPosition, otherwise indexing throws.
        for (int i = 0; i < numShowTopPlayer; i++)
        {
            if (i == 0)
            {
                //top1
                BugTop1 = ranking[i].character;

                //update arrow
                MultiplayerGame.Instance.UpdateArrowTop1Pos(BugTop1.transform);
            }
            if (i == 1)
            {
                //top2
                BugTop2 = ranking[i].character;
            }
            if (i == 2)
            {
                //top3
                BugTop3 = ranking[i].character;
            }

            ScoreManager.Instance.UpdateScore(ranking[i].character.BugName, ranking[i].character.bugScore, i, ranking[i].character.BugType, ranking[i].character.BugFlagId);


            _listTop.Add(ranking[i].character.BugID);
        }

        //Show icon for Top bug
        UpdateIconForTop();
    }

    public void UpdateIconForTop()
    {
        NameBugManager.Instance.ActiveIcon(BugTop1, 0);
        NameBugManager.Instance.ActiveIcon(BugTop2, 1);
        NameBugManager.Instance.ActiveIcon(BugTop3, 2);

        // The revenge target in the top three has its rank icon replaced with icon 5.
        if (MainCharacterController.Instance.BugRevenger != null)
        {
            if (MainCharacterController.Instance.BugRevenger.BugID == BugTop1.BugID)
            {
                NameBugManager.Instance.ActiveIcon(BugTop1, 5);
            }
            else if (MainCharacterController.Instance.BugRevenger.BugID == BugTop2.BugID)
            {
                NameBugManager.Instance.ActiveIcon(BugTop2, 5);
            }
            else if (MainCharacterController.Instance.BugRevenger.BugID == BugTop3.BugID)
            {
                NameBugManager.Instance.ActiveIcon(BugTop3, 5);
            }
        }
    }

    public bool BugInTop(int id)
    {
        foreach (int item in _listTop)
        {
            if (item == id)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the ID of the leader, or -1 when no ranking has been built yet.
    /// </summary>
    public int BugTopOne()
    {
        if (_listTop.Count > 0)
        {
            return _listTop[0];
        }

        return -1;
    }

    /*
     * Lấy item DefaultItem
     * @params is empty
     * @version : 1.0
     */
    public BugDefault getBugDefault()
    {
        //Default bug
        return defaultItemList.itemList[0];
    }

    /*
     * Init design all bug 
     * @params is empty
     * @version : 1.0
     */
    private void InitDesign()
    {
        bugDefaultModel = new BugDefaultModel();

        //Init design
        //Load Default
        //Default bug
        bugDefaultModel.Scale = float.Parse(getBugDefault().Scale, CultureInfo.InvariantCulture);
        bugDefaultModel.Speed = float.Parse(getBugDefault().Speed, CultureInfo.InvariantCulture);
        bugDefaultModel.Camera = float.Parse(getBugDefault().Camera, CultureInfo.InvariantCulture);
        bugDefaultModel.JumpSpeedMultiply = float.Parse(getBugDefault().JumpSpeedMultiply, CultureInfo.InvariantCulture);//1.5 nhan voi speed de cho ra toc do nhay
        bugDefaultModel.JumpSpeed = float.Parse(getBugDefault().JumpSpeed, CultureInfo.InvariantCulture);// 0.2 thoi gian nhay
        bugDefaultModel.BuffSpeed = float.Parse(getBugDefault().BuffSpeed, CultureInfo.InvariantCulture);
        bugDefaultModel.TimeStartBuff = float.Parse(getBugDefault().TimeStartBuff, CultureInfo.InvariantCulture);
        bugDefaultModel.TimeEndBuff = float.Parse(getBugDefault().TimeEndBuff, CultureInfo.InvariantCulture);
        bugDefaultModel.DieFood = DesignHelper.ExcelToInt(getBugDefault().DieFood);
        bugDefaultModel.TimeJumpUp = float.Parse(getBugDefault().TimeJumpUp, CultureInfo.InvariantCulture);
        bugDefaultModel.TimeJumpDown = float.Parse(getBugDefault().TimeJumpDown, CultureInfo.InvariantCulture);
        bugDefaultModel.JumpHight = float.Parse(getBugDefault().JumpHight, CultureInfo.InvariantCulture);
    }
}
