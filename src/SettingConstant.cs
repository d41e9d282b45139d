public static class SettingConstant
{
	// The background particles are off when GameDefineConstant.particalBg holds this value.
	public const GameDefineConstant.enumFeatureType PARTICAL_BG_OFF = GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE;
}
