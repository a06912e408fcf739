/*
 * Init spawns one indicator per page under bottomLayout and collects each UIPageIndicator.
 * MovePage shifts CurrentPage through its clamping setter, and UpdateIndicators lights just the
 * dot at CurrentPage.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Page dots under bottomLayout; the current page is clamped to the range 0..maxPage - 1.
/// </summary>
public class UIPagination : MonoBehaviour
{
    [SerializeField] private GameObject indicatorPrefab;

    private List<UIPageIndicator> pageIndicators;

    [SerializeField] private Transform bottomLayout;

    private int maxPage;

    private int currentPage;

    public int CurrentPage
    {
        get { return currentPage; }
        set
        {
            // Clamped to the last dot index.
            currentPage = Mathf.Clamp(value, 0, maxPage - 1);
        }
    }

    public void Init(int maxPage)
    {
        this.maxPage = maxPage;
        for (int i = 0; i < maxPage; i++)
        {
            // Searched in children, so the indicator may sit below the prefab's root.
            UIPageIndicator uiPageIndicator = ObjectGenerator.Instance.GenerateObject(indicatorPrefab, bottomLayout).GetComponentInChildren<UIPageIndicator>();
            pageIndicators.Add(uiPageIndicator);
        }
    }

    public void SetPage()
    {
    }

    public void MovePage(int adder)
    {
        // Example: with maxPage 5 and page 3, MovePage(4) gives 4 and MovePage(-10) gives 0.
        CurrentPage += adder;
    }

    protected void Start()
    {
        // The list is created here, so Init must run after Start.
        pageIndicators = new List<UIPageIndicator>();
    }

    void UpdateIndicators()
    {
        for (int i = 0; i < pageIndicators.Count; i++)
        {
            pageIndicators[i].SetActive(i == CurrentPage);
        }
    }
}
