/// <summary>
/// Plain data holder for one user; each property reads and writes its backing field directly, with
/// no checks.
/// </summary>
public class DtoUser {
    string _userid;
    public string UserId { get { return _userid; } set { _userid = value;} }
    
    string _username;
    public string UserName { get { return _username; } set { _username = value;} }
    
    string _email;
    public string Email { get { return _email; } set { _email = value;} }
    
    int _highscore;
    public int HighScore { get { return _highscore; } set { _highscore = value;} }
    
    int _state; // -1: volatile, 0:offline, 1:online
    public int State { get { return _state; } set { _state = value;} }
    
    int _dataversion;
    public int DataVersion { get { return _dataversion; } set { _dataversion = value;} }
    
    /// <summary>
    /// Starts a user with no id, name or email, zero score and version, and State -1.
    /// </summary>
    public DtoUser () {
        this._userid = null;
        this._username = null;
        this._email = null;
        this._highscore = 0;
        this._state = -1;
        this._dataversion = 0;
    }

    /// <summary>
    /// Sets only name and email; this does not chain to the parameterless constructor, so State and
    /// DataVersion keep the int default 0 and UserId stays null.
    /// </summary>
    public DtoUser(string username, string email){ 
        this._username = username;
        this._email = email;
    }
}
