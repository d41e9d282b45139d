/*
 * Creates one shadow for each entry of PlayerController.listPosition, parented to this manager and
 * placed at the matching character with z set to 0. The list index equals the position index,
 * which GetShadow and GetBugShadow take as their ID.
 */
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;
using Instant;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using Spine.Unity;

public class ShadowManager : BrineZoObject
{
    public static ShadowManager Instance;
    public List<ShadowModel> listShadow;
    public GameObject shadowTemple;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void Init()
    {
        listShadow = new List<ShadowModel>();
        AddShadow();
    }

    public void AddShadow()
    {
        for (int i = 0; i < PlayerController.Instance.listPosition.Count; i++)
        {
            // Cloned under the template's transform, then moved under this manager before its
            // local position is set.
            GameObject tempShadow = Instantiate(shadowTemple, shadowTemple.transform, false);
            tempShadow.transform.SetParent(this.transform);
            tempShadow.transform.localPosition = PlayerController.Instance.listPosition[i].character.gameObject.transform.localPosition;
            tempShadow.transform.SetLocalPositionZ(0f);
            ShadowModel tempShadowModel = tempShadow.GetComponent<ShadowModel>();
            tempShadowModel.Init(i, tempShadow);
            listShadow.Add(tempShadowModel);
        }
    }

    /// <summary>
    /// Moves the shadow back under its character's current local position; the ID must be the index
    /// used at creation.
    /// </summary>
    public void GetShadow(int shadowID)
    {
        ShadowModel tempShadowMode = listShadow[shadowID];
        tempShadowMode.shadowObject.transform.localPosition = PlayerController.Instance.listPosition[shadowID].character.gameObject.transform.localPosition;
        tempShadowMode.shadowObject.transform.SetLocalPositionZ(0f);
    }
    public ShadowModel GetBugShadow(int bugID)
    {
        return listShadow[bugID];
    }

}
