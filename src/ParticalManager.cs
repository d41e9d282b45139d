/*
 * Spawns particle effects for characters. SetBugParticle clones the template, names it from the
 * character's name and ID, and stores its list index on the character as BugParticalId.
 * RemoveAllParticle destroys every clone and starts a new list. Death effects are separate clones
 * that are destroyed after a delay.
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

public class ParticalManager : BrineZoObject
{
    public static ParticalManager Instance;
    public GameObject ParticleTemplate;
    public GameObject ParticleDieTemplate;
    public List<GameObject> _listParticle;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void Init()
    {
        _listParticle = new List<GameObject>();
    }

    public void SetBugParticle(Character MainBug)
    {
        GameObject particle = Instantiate(ParticleTemplate, ParticleTemplate.transform.position, ParticleTemplate.transform.rotation);
        particle.name = MainBug.BugName + "-" + MainBug.BugID;
        // The index equals the element's position after Add; it stays valid only until
        // RemoveAllParticle replaces the list.
        MainBug.BugParticalId = _listParticle.Count;
        _listParticle.Add(particle);
    }

    public void RemoveAllParticle()
    {
        foreach(var i in _listParticle)
        {
            Destroy(i);
        }
        _listParticle = new List<GameObject>();
    }

    /// <summary>
    /// Uses only vectorScale.x, times 4 on every axis (x 0.5 gives 2, 2, 2). The clone is destroyed
    /// through GameObjectHelper's delayed callback with argument 2.
    /// </summary>
    public void ParticleDieActive(Vector3 vectorPosition, Vector3 vectorScale)
    {
        GameObject particleBug = Instantiate(ParticleDieTemplate, ParticleDieTemplate.transform.position, ParticleDieTemplate.transform.rotation);
        particleBug.transform.localPosition = vectorPosition;
        float scale = vectorScale.x;
        particleBug.transform.localScale = new Vector3(scale, scale, scale) * 4;
        particleBug.gameObject.GetComponent<ParticleSystem>().Play(true);
        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(2, () =>
        {
            Destroy(particleBug.gameObject);
        }));
    }
}
