/*
 * Reuses game objects by keeping inactive copies under a child transform named "ObjectsPool". Each
 * copy is named after its prefab. Start pre-fills fixed counts. CreateAndSet takes a pooled copy
 * by name, or makes a new one through PoolUtil, then reparents it, resets any Fallable, plays
 * particles and activates it. PoolObject reverses this.
 */
using UnityEngine;
public class ObjectsPool : MonoBehaviour {
	private GlobalRefs r;
	public Transform poolTransform { get; private set; }
	private int swordfishProjectilesMinCount = 8;
	private int pointsTextMinCount = 8;
	private int tentaclesMinCount = 20;
	private int activatedPuffersCount = 15;
	private int fxMinCount = 10;

	private void Awake() {
		r = Util.GlobalRefs();
		// Created in Awake so the pool exists before any Start, including the pre-fill, uses it.
		poolTransform = new GameObject("ObjectsPool").transform;
		poolTransform.SetParent(transform);
	}

	private void Start() {
		FillPoolsToMinimumSize();
	}

	public GameObject GameObjectFromPrefab(GameObject prefab) {
		// Matches a direct child with the prefab's exact name, so pooled copies must keep that
		// name. The object stays in the pool until the caller reparents it, as CreateAndSet does;
		// otherwise the next lookup returns it again.
		var fromPool = poolTransform.Find(prefab.name);

		if (fromPool != null)
			return fromPool.gameObject;

		return PoolUtil.InstantiateNew(prefab);
	}

	public void PoolObject(GameObject go) {
		go.SetActive(false);
		TryStopParticles(go);
		go.transform.SetParent(poolTransform, false);
	}

	public GameObject CreateAndSet(GameObject prefab, Vector3 pos, Transform parent) {
		var go = GameObjectFromPrefab(prefab);
		// Reparents first; the world position set next overrides the local placement.
		go.transform.SetParent(parent, false);
		go.transform.position = pos;

		var fallable = go.GetComponent<Fallable>();
		if (fallable)
			fallable.ResetPooledObject();

		TryPlayParticles(go);
		go.SetActive(true);
		return go;
	}

	private void AddHideAndChild(GameObject prefab) {
		var newGo = Instantiate(prefab);
		// Renamed so the by-name lookup finds it.
		newGo.name = prefab.name;
		newGo.SetActive(false);
		newGo.transform.SetParent(poolTransform);
	}

	/// <summary>
	/// Pre-fills 32 swordfish (8 per direction), 15 puffers, 20 tentacles, 50 effects (10 each of
	/// five), 1 sparkle and 8 points texts.
	/// </summary>
	private void FillPoolsToMinimumSize() {
		for (int i = 0; i < swordfishProjectilesMinCount; i++) {
			AddHideAndChild(r.prefabs.swordfishLeft);
			AddHideAndChild(r.prefabs.swordfishRight);
			AddHideAndChild(r.prefabs.swordfishUp);
			AddHideAndChild(r.prefabs.swordfishDown);
		}
		for (int i = 0; i < activatedPuffersCount; i++) {
			AddHideAndChild(r.prefabs.activatedPuffer);
		}
		for (int i = 0; i < tentaclesMinCount; i++) {
			AddHideAndChild(r.prefabs.tentacle);
		}
		for (int i = 0; i < fxMinCount; i++) {
			AddHideAndChild(r.prefabs.matchablePopFX);
			AddHideAndChild(r.prefabs.collectedFX);
			AddHideAndChild(r.prefabs.glowTrailFX);
			AddHideAndChild(r.prefabs.bubbleTrailParticles);
			AddHideAndChild(r.prefabs.glowParticles);
		}
		AddHideAndChild(r.prefabs.smallSparkleShockFX);
		for (int i = 0; i < pointsTextMinCount; i++) {
			AddHideAndChild(r.prefabs.pointsText);
		}
	}

	private void TryStopParticles(GameObject go) {
		var goPS = go.GetComponent<ParticleSystem>();
		if (goPS)
			goPS.Stop();
	}

	private void TryPlayParticles(GameObject go) {
		var goPS = go.GetComponent<ParticleSystem>();
		if (goPS)
			goPS.Play();
	}
}
