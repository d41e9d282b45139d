/// <summary>
/// Analytics event names (FirebaseModuleManagerController.Analytic_GC), the parameter that carries
/// the match kind, and the match kinds PlayerController passes with the chart-play events.
/// </summary>
public static class AnalyticConstant
{
	public const string EVENT_INIT_SCREEN = "init_screen";
	public const string EVENT_ADS_SHOW = "ads_show";
	public const string INIT_CHEST = "init_chest";
	public const string EVENT_CHART_PLAY_1 = "chart_play_1";
	public const string EVENT_CHART_PLAY_2 = "chart_play_2";
	public const string EVENT_CHART_PLAY_3 = "chart_play_3";
	public const string EVENT_CHART_PLAY_4 = "chart_play_4";
	public const string EVENT_CHART_PLAY_5 = "chart_play_5";
	public const string Main_Menu = "main_menu";
	public const string Play_Button = "play_button";

	public const string PARAM_MODE = "mode";

	public const string EVENT_OFFLINE = "offline";
	public const string EVENT_FAKE_ONLINE = "fake_online";
}
