/*
 * Pools GameObjects by name. GenerateObject hands out a parked instance with the same name or
 * instantiates a fresh one. UnActiveObject deactivates an instance and parks it under this object.
 * GenerateInAdvance fills a pool ahead of time. Pool keys are object names, so every instance is
 * renamed to its prefab's name.
 */
using System.Collections.Generic;
using UnityEngine;


// 1. 오브젝트 생성
// 2. 오브젝트 캐시
// 3. 오브젝트 로드
public class ObjectGenerator : MonoSingleton<ObjectGenerator>
{
    // 비활성화된 오브젝트를 저장할 큐
    Dictionary<string, Queue<GameObject>> unActiveObjectList = new Dictionary<string, Queue<GameObject>>();

    /// <summary>
    /// Returns the requested component of the spawned object, or default(T) when the prefab is null
    /// and nothing was spawned.
    /// </summary>
    public T GenerateObject<T>(GameObject obj, Transform parent = null)
    {
        GameObject generatedObj = GenerateObject(obj, parent);

        if (generatedObj)
            return generatedObj.GetComponent<T>();
        return default(T);
    }

    public GameObject GenerateObject(GameObject obj, Transform parent = null)
    {
        // 생성할 오브젝트 없을 시 return;
        if(obj == null)
            return null;

        GameObject generatedObject;
        string key = obj.name;

        if (unActiveObjectList.ContainsKey(key) && unActiveObjectList[key].Count > 0)
        {
            generatedObject = unActiveObjectList[key].Dequeue();
            generatedObject.SetActive(true);
        }
        else
        {
            generatedObject = Instantiate(obj, Vector3.zero, Quaternion.identity);
            // Instantiate appends "(Clone)" to the name; restoring the prefab name keeps the pool
            // key matching when the instance is parked later.
            generatedObject.name = obj.name;
        }
        
        generatedObject.transform.SetParent(parent);
        generatedObject.transform.localScale = obj.transform.localScale;
        generatedObject.transform.localPosition = Vector3.zero;

        return generatedObject;
    }

    public void UnActiveObject(GameObject obj)
    {
        string key = obj.name;

        obj.SetActive(false);
        obj.transform.SetParent(transform);

        if (!unActiveObjectList.ContainsKey(key))
            unActiveObjectList.Add(key, new Queue<GameObject>());

        unActiveObjectList[key].Enqueue(obj);
    }

    public void GenerateInAdvance(GameObject obj, int generateCount)
    {
        while (true)
        {
            // Tops the pool up until it holds at least generateCount parked instances. With 2
            // parked and a count of 5, it creates 3; with 5 or more parked, it creates none.
            if (unActiveObjectList.ContainsKey(obj.name) && unActiveObjectList[obj.name].Count >= generateCount)
                break;

            GameObject generatedObject = Instantiate(obj, Vector3.zero, Quaternion.identity);
            generatedObject.name = obj.name;

            UnActiveObject(generatedObject);
        }
    }
}
