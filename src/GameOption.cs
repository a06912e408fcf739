/*
 * Static game settings: line and collider sizes, board limits, the dot color palette, pack names,
 * and three assets loaded from Resources when the class is first used.
 */
using UnityEngine;

public class GameOption
{
    public static float defaultDrawWidth = 0.42f;
    public static float defaultDrawColliderRadius = 80f;
    public static int defaultTileMapSize = 5;
	public static int maxDotPairCount = 20;
	public static float gridBorderFigure = 0.85f;
	#region Readonly parameters

	public static Color[] defaultColorSet = new Color[]
	{
			Color.clear,
			Color.red,
			Color.blue,
			Color.green,
			Color.yellow,
			Color.cyan,
			Color.magenta,
			new Color(0.5f, 0.5f, 0), new Color(0.5f, 0, 0.5f), new Color(0, 0.5f, 0.5f),
			new Color(0.25f, 0.25f, 0.5f), new Color(0.25f, 0.5f, 0.25f), new Color(0.5f, 0.25f, 0.25f), new Color(0.1f, 0.5f, 0.9f)
	};
	public static string[] packName = new string[] { "Basic", "Art", "Art2", "Wall", "Medium", "Large", "Impossible" };




	public static ColorSetTable colorSetTable = Resources.Load<ColorSetTable>("New ColorSetTable");
	public static CommonText commonText = Resources.Load<CommonText>("New CommonText");
    public static PackInfoTable packInfoTable = Resources.Load<PackInfoTable>("New PackInfoTable");

	#endregion

    /// <summary>
    /// Returns a pack's position in packName by exact, case-sensitive match, so "Wall" gives 3; an
    /// unknown name gives 9999.
    /// </summary>
    public static int GetPackIndex(string name)
    {
        for (int i = 0; i < packName.Length; i++)
        {
            if (name == packName[i])
                return i;
        }
        return 9999;
    }

}
