/*
 * Serializable data shapes for spreadsheet-fed tables. Each table is a ScriptableObject holding an
 * array of row objects plus sheet and worksheet names. Each row keeps private serialized fields
 * behind plain get/set properties, so Unity saves the fields while code uses the properties. The
 * rows cover id, name, strength and difficulty; sets of fourteen color strings; key and EN text;
 * and pack index, id and price. A method-only marker attribute is also declared.
 */
using UnityEngine;
using System;

//EXCEL CODE GENERATOR
[System.Serializable]
public class ExcelExampleData
{
	[SerializeField]
	private int id;
	[SerializeField]
	private string name;
	[SerializeField]
	private float strength;
	[SerializeField]
	private Difficulty difficulty;
	
	public int Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}
	
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
	
	public float Strength
	{
		get
		{
			return strength;
		}
		set
		{
			strength = value;
		}
	}
	
	public Difficulty DIFFICULTY
	{
		get
		{
			return difficulty;
		}
		set
		{
			difficulty = value;
		}
	}
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class ColorSetTable : ScriptableObject
{
	/// <summary>
	/// Once OnEnable has run, this array is never null, so readers can iterate without a check.
	/// </summary>
	public ColorSetTableData[] dataArray;
	
	/// <summary>
	/// Hidden in the Inspector but still serialized, since HideInInspector only affects display;
	/// the value stays empty until set.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	public string SheetName = "";
	
	[HideInInspector]
	[SerializeField]
	public string WorksheetName = "";

	/// <summary>
	/// A freshly created or loaded asset with no rows gets an empty array instead of null.
	/// </summary>
	void OnEnable() {
		if (dataArray == null) {
			dataArray = new ColorSetTableData[0];
		}
	}
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class ColorSetTableData
{
	/// <summary>
	/// The fourteen color fields are plain strings, with no conversion to Color here.
	/// </summary>
	[SerializeField]
	private int index;
	[SerializeField]
	private string setname;
	[SerializeField]
	private string color1;
	[SerializeField]
	private string color2;
	[SerializeField]
	private string color3;
	[SerializeField]
	private string color4;
	[SerializeField]
	private string color5;
	[SerializeField]
	private string color6;
	[SerializeField]
	private string color7;
	[SerializeField]
	private string color8;
	[SerializeField]
	private string color9;
	[SerializeField]
	private string color10;
	[SerializeField]
	private string color11;
	[SerializeField]
	private string color12;
	[SerializeField]
	private string color13;
	[SerializeField]
	private string color14;
	
	/// <summary>
	/// Like every property here, Index reads and writes its field with no validation, so any int is
	/// accepted.
	/// </summary>
	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	
	public string Setname
	{
		get
		{
			return setname;
		}
		set
		{
			setname = value;
		}
	}
	
	public string Color1
	{
		get
		{
			return color1;
		}
		set
		{
			color1 = value;
		}
	}
	
	public string Color2
	{
		get
		{
			return color2;
		}
		set
		{
			color2 = value;
		}
	}
	
	public string Color3
	{
		get
		{
			return color3;
		}
		set
		{
			color3 = value;
		}
	}
	
	public string Color4
	{
		get
		{
			return color4;
		}
		set
		{
			color4 = value;
		}
	}
	
	public string Color5
	{
		get
		{
			return color5;
		}
		set
		{
			color5 = value;
		}
	}
	
	public string Color6
	{
		get
		{
			return color6;
		}
		set
		{
			color6 = value;
		}
	}
	
	public string Color7
	{
		get
		{
			return color7;
		}
		set
		{
			color7 = value;
		}
	}
	
	public string Color8
	{
		get
		{
			return color8;
		}
		set
		{
			color8 = value;
		}
	}
	
	public string Color9
	{
		get
		{
			return color9;
		}
		set
		{
			color9 = value;
		}
	}
	
	public string Color10
	{
		get
		{
			return color10;
		}
		set
		{
			color10 = value;
		}
	}
	
	public string Color11
	{
		get
		{
			return color11;
		}
		set
		{
			color11 = value;
		}
	}
	
	public string Color12
	{
		get
		{
			return color12;
		}
		set
		{
			color12 = value;
		}
	}
	
	public string Color13
	{
		get
		{
			return color13;
		}
		set
		{
			color13 = value;
		}
	}
	
	public string Color14
	{
		get
		{
			return color14;
		}
		set
		{
			color14 = value;
		}
	}
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class CommonText : ScriptableObject
{
	/// <summary>
	/// The same null-to-empty rule as the other tables applies in OnEnable below.
	/// </summary>
	public CommonTextData[] dataArray;
	
	[HideInInspector]
	[SerializeField]
	public string SheetName = "";
	
	[HideInInspector]
	[SerializeField]
	public string WorksheetName = "";

	void OnEnable() {
		if (dataArray == null) {
			dataArray = new CommonTextData[0];
		}
	}
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class CommonTextData
{
	/// <summary>
	/// Each row pairs a key string with an EN string; nothing here enforces unique keys.
	/// </summary>
	[SerializeField]
	private string key;
	[SerializeField]
	private string en;
	
	public string Key
	{
		get
		{
			return key;
		}
		set
		{
			key = value;
		}
	}
	
	public string EN
	{
		get
		{
			return en;
		}
		set
		{
			en = value;
		}
	}
}

//EXCEL CODE GENERATOR
[AttributeUsage(AttributeTargets.Method)]
public class ExposePropertyAttribute : System.Attribute
{
  /// <summary>
  /// The attribute carries no data. AttributeUsage allows it on methods only, so placing it on a
  /// field or property fails to compile.
  /// </summary>
  public ExposePropertyAttribute()
  {
  }
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class PackInfoTable : ScriptableObject
{
	/// <summary>
	/// Has the same null-to-empty guarantee as ColorSetTable, via OnEnable.
	/// </summary>
	public PackInfoTableData[] dataArray;
	
	[HideInInspector]
	[SerializeField]
	public string SheetName = "";
	
	[HideInInspector]
	[SerializeField]
	public string WorksheetName = "";

	void OnEnable() {
		if (dataArray == null) {
			dataArray = new PackInfoTableData[0];
		}
	}
}

//EXCEL CODE GENERATOR
[System.Serializable]
public class PackInfoTableData
{
	/// <summary>
	/// Row fields serialize by their private names, so renaming one drops its saved value in
	/// existing assets.
	/// </summary>
	[SerializeField]
	private int packindex;
	[SerializeField]
	private string id;
	[SerializeField]
	private int price;
	[SerializeField]
	private string temp;
	
	public int Packindex
	{
		get
		{
			return packindex;
		}
		set
		{
			packindex = value;
		}
	}
	
	public string Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}
	
	/// <summary>
	/// Price is a plain int with no range check; negative values are stored as given.
	/// </summary>
	public int Price
	{
		get
		{
			return price;
		}
		set
		{
			price = value;
		}
	}
	
	public string Temp
	{
		get
		{
			return temp;
		}
		set
		{
			temp = value;
		}
	}
}
