/*
 * Builds the state of one game room: identifiers, user count, timestamps, status, two lists of
 * session users and two semicolon-separated strings describing boom positions and bot looks. The
 * constructor fills both strings at once by calling ListInfoBoom and ListInfoBotName, which read
 * BoomManager.Instance and PlayerController.Instance, so those singletons must already exist when
 * a room is created. All other members are plain properties over private fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Game Room
/// </summary>
public class DtoGameRoom
{
    /// <summary>
    /// Starts at -1 until a real room id is assigned.
    /// </summary>
    private int _room_id;
    private int _num_user;
    private double _last_start_time;

    private double _last_time_changed;
    private List<GameSessionUser> mUserList;
    private List<GameSessionUser> mBotList;
    private string _listBoomInfo;
    private string _listBotNameInfo;

    private int _room_status;
    private string _users;
    private string _bots;

    /// <summary>
    /// Game Room
    /// </summary>
    public DtoGameRoom()
    {
        _room_id = -1;
        _num_user = 0;
        _last_start_time = 0;
        mUserList = new List<GameSessionUser>();
        mBotList = new List<GameSessionUser>();
        // Both strings are generated randomly here, so two rooms built at the same moment still
        // get different layouts.
        _listBoomInfo = ListInfoBoom();
        _listBotNameInfo = ListInfoBotName();

        _room_status = 0;
        _users = string.Empty;
        _bots = string.Empty;
    }


    public string Bots
    {
        get
        {
            return _bots;
        }

        set
        {
            _bots = value;
        }
    }

    public string Users
    {
        get
        {
            return _users;
        }

        set
        {
            _users = value;
        }
    }

    public int RoomStatus
    {
        get
        {
            return _room_status;
        }

        set
        {
            _room_status = value;
        }
    }

    public List<GameSessionUser> UserList
    {
        get
        {
            return mUserList;
        }

        set
        {
            mUserList = value;
        }
    }

    public List<GameSessionUser> BotList
    {
        get
        {
            return mBotList;
        }

        set
        {
            mBotList = value;
        }
    }

    public int RoomId
    {
        get
        {
            return _room_id;
        }

        set
        {
            _room_id = value;
        }
    }

    public int NumUser
    {
        get
        {
            return _num_user;
        }

        set
        {
            _num_user = value;
        }
    }

    public double LastStartTime
    {
        get
        {
            return _last_start_time;
        }

        set
        {
            _last_start_time = value;
        }
    }

    public double LastTimeChanged
    {
        get
        {
            return _last_time_changed;
        }

        set
        {
            _last_time_changed = value;
        }
    }

    public string ListBoomInfo
    {
        get
        {
            return _listBoomInfo;
        }

        set
        {
            _listBoomInfo = value;
        }
    }

    public string ListBotNameInfo
    {
        get
        {
            return _listBotNameInfo;
        }

        set
        {
            _listBotNameInfo = value;
        }
    }

    /// <summary>
    /// Emits two values per boom, x then y, each with two decimals in invariant culture and each
    /// followed by a semicolon. With _totalBoom = 2 the result looks like "1.25;-3.40;0.07;2.91;",
    /// with a trailing separator. If _totalBoom is 0 the result is the empty string.
    /// </summary>
    public string ListInfoBoom()
    {
        string infoList = string.Empty;
        string seperator = ";";

        string formatNumber = "0.00";

        for (int i = 0; i < BoomManager.Instance._totalBoom; i++)
        {
            // Unity's float Random.Range includes both ends, so a coordinate can equal
            // MinRandomPlace or MaxRandomPlace.
            float posX = UnityEngine.Random.Range(BoomManager.Instance.MinRandomPlace, BoomManager.Instance.MaxRandomPlace);
            float posY = UnityEngine.Random.Range(BoomManager.Instance.MinRandomPlace, BoomManager.Instance.MaxRandomPlace);

            Vector2 vec = new Vector2(posX, posY);

            //save
            infoList += vec.x.ToString(formatNumber, CultureInfo.InvariantCulture) + seperator + vec.y.ToString(formatNumber, CultureInfo.InvariantCulture) + seperator;
        }

        // Invariant culture keeps the decimal point as "." whatever the device locale.
        return infoList;
    }

    /// <summary>
    /// Tạo thông tin list tên con bot
    /// </summary>
    /// <returns></returns>
    public string ListInfoBotName()
    {
        string infoList = string.Empty;
        string seperator = ";";

        // Emits four integers per bot: type, skin, flag and name index. For example, bot 0 adds
        // "4;7;150;33;". The count comes from PlayerController.GetTotalBot, so it reflects the
        // value set during its last Init.
        for (int i = 0; i < PlayerController.Instance.GetTotalBot(); i++)
        {
            // The int overload excludes the maximum, so typeBug is 0 to 3, flagId 1 to 199 and
            // nameId 0 to 194.
            int typeBug = UnityEngine.Random.Range(0, 4);

            int skinId = UnityEngine.Random.Range(1, 20);
            int flagId = UnityEngine.Random.Range(1, 200);
            int nameId = UnityEngine.Random.Range(0, 195);

            // Every tenth index, including index 0, is forced to type 4. The remaining multiples
            // of 9 (9, 18, 27, but not 90) become type 3. Index 90 matches the first test, so it
            // stays type 4.
            if (i % 10 == 0)
            {
                typeBug = 4;
            }
            else
            {
                if (i % 9 == 0)
                {
                    typeBug = 3;
                }
            }


            // typeBug is always 0 to 4 here, so one case always runs and the earlier skinId roll
            // is always replaced. Each replacement draws from 1 up to, but not including, that
            // tier's item count.
            switch (typeBug)
            {
                case 0:
                    skinId = UnityEngine.Random.Range(1, SkinManager.Instance.GetBug_CommonItemList().itemList.Count);
                    break;

                case 1:
                    skinId = UnityEngine.Random.Range(1, SkinManager.Instance.GetBug_UncommonItemList().itemList.Count);
                    break;

                case 2:
                    skinId = UnityEngine.Random.Range(1, SkinManager.Instance.GetBug_RareItemList().itemList.Count);
                    break;
                case 3:
                    skinId = UnityEngine.Random.Range(1, SkinManager.Instance.GetBug_EpicItemList().itemList.Count);
                    break;

                case 4:
                    skinId = UnityEngine.Random.Range(1, SkinManager.Instance.GetBug_LegendaryItemList().itemList.Count);
                    break;
            }


            //save
            infoList
                += typeBug.ToString()
                + seperator
                + skinId.ToString()
                + seperator
                + flagId.ToString()
                + seperator
                + nameId.ToString()
                + seperator;

            //++ lưu mảng tên con bot ++
        }

        // The string is accumulated without a builder, so cost grows with the square of the bot
        // count.
        return infoList;
    }
}
