/// <summary>
/// Looks up a key's English text by scanning the common text table in order. An unmatched key
/// returns a new exception's string.
/// </summary>
public class Localizing
{

	public static string GetTextByKey( string key )
	{
        
		foreach (CommonTextData commonTextData in GameOption.commonText.dataArray) 
		{
            if (commonTextData.Key == key)
            {
                return commonTextData.EN;
            }
		}
		return new System.Exception().ToString();
	}

}
