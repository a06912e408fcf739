/*
 * Serializable hint path for one dot pair, holding parallel x and y coordinate lists and a complex
 * value.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Hint 
{
    public int dotIndex;
    public int complex;
    public List<float> xArr;
    public List<float> yArr;

    public Hint(int dotIndex, List<float> xArr, List<float> yArr, int complex)
    {
        this.dotIndex = dotIndex;
        // The constructor copies both lists, so later edits to the caller's lists do not reach the
        // hint.
        this.xArr = new List<float>(xArr);
        this.yArr = new List<float>(yArr);
        this.complex = complex;
    }
}
