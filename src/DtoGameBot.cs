using Newtonsoft.Json;

/// <summary>
/// DtoGameBot
/// </summary>
public class DtoGameBot
{
    /// <summary>
    /// DtoGameBot
    /// </summary>
    public DtoGameBot()
    {
        // Starts empty, never null.
        infobotref = string.Empty;
    }


    public string infobotref { get; set; }
}
