using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class Utility
{
    public static string pathForDocumentsFile(string filename)
    {
        return Path.Combine(Application.persistentDataPath, filename);
    }

    /// <summary>
    /// AES with a key hashed from the key string and a fresh IV in front; the result is Base64.
    /// </summary>
    public static string Encrypt(string text, string key)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(data).ToArray());
        }
    }

    public static string Decrypt(string text, string key)
    {
        byte[] all = Convert.FromBase64String(text);
        using (Aes aes = Aes.Create())
        {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] data = aes.DecryptCbc(all.Skip(16).ToArray(), all.Take(16).ToArray());
            return Encoding.UTF8.GetString(data);
        }
    }

    /// <summary>
    /// Comma-separated, e.g. "0,3".
    /// </summary>
    public static string ListToString(List<int> list)
    {
        return string.Join(",", list);
    }

    /// <summary>
    /// The PlayerPrefs string under prefsKey, decrypted and split into ints; defaultList when none
    /// is stored.
    /// </summary>
    public static List<int> DecryptStringToIntList(string prefsKey, string key, List<int> defaultList)
    {
        string stored = PlayerPrefs.GetString(prefsKey, "");
        if (stored == "")
            return defaultList;

        string text = Decrypt(stored, key);
        return text == "" ? new List<int>() : text.Split(',').Select(int.Parse).ToList();
    }

    /// <summary>
    /// Snaps pos to the nearest cell centre of a grid centred at 0; with isEven the centres sit half a
    /// cell off the multiples of cellSize.
    /// </summary>
    public static Vector2 GetGridVector(int cellSize, Vector2 pos, bool isEven)
    {
        float offset = isEven ? cellSize / 2f : 0f;
        return new Vector2(Mathf.Round((pos.x - offset) / cellSize) * cellSize + offset, Mathf.Round((pos.y - offset) / cellSize) * cellSize + offset);
    }

    /// <summary>
    /// The centre of a cell in a grid centred at 0, as GameGrid places cells: x on the row axis (row 0
    /// on top), y on the column axis.
    /// </summary>
    public static Vector2 CellPosToLocalTilePos(CellPos cellPos, int rows, int cols, int size)
    {
        float rowAxis = -cellPos.row * size + rows * size / 2f - size / 2f;
        float colAxis = cellPos.col * size - cols * size / 2f + size / 2f;
        return new Vector2(rowAxis, colAxis);
    }
}
