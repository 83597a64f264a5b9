/*
 * Tags each KlocekScript child with this page's index, reports whether any child is still on
 * staging, and turns their touch input on or off as the page is shown or hidden.
 */
using UnityEngine;

public class StagingPage : MonoBehaviour {

    public int index;

    KlocekScript[] klocki;
    public bool isVisible = true;

    private void Awake() {
        klocki = GetComponentsInChildren<KlocekScript>();
        for (int i = 0; i< klocki.Length; i++) {
            klocki[i].stagingPage = index;
        }
    }

    /// <summary>
    /// True if no child is on staging, including when there are none; the loop stops at the first
    /// child that is.
    /// </summary>
    public bool IsClear() {
        bool b = true;
        for (int i = 0; i < klocki.Length; i++) {
            if (klocki[i].IsOnStaging()) {
                b = false;
                break;
            }
        }
        return b;
    }

    // Use this for initialization
    void Start() {
        if (index > 0) {
            // Only the flag changes; touch on the children stays unchanged until SetIsVisible
            // runs.
            isVisible = false;
        }
    }

    public void EditThisInEditor() {

        // Moves every sibling page, this one included, to (20,20,20) locally, then returns only
        // this one to the origin.
        StagingPage[] stPages = transform.parent.GetComponentsInChildren<StagingPage>();

        for (int i = 0; i < stPages.Length; i++) {
            stPages[i].transform.localPosition = Vector3.one * 20;
        }

        transform.localPosition = Vector3.zero;
    }

    public void SetIsVisible(bool state) {

        for (int i = 0; i < klocki.Length; i++) {
            klocki[i].SetTouchEnabled(state);
        }

        isVisible = state;
    }

    public bool IsVisible() {
        return isVisible;
    }

    // Update is called once per frame
    void Update() {

    }


}
