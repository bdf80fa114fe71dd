/*
 * Holds a fixed-size array of part GameObjects that are placed, retextured and shown or hidden
 * together. Initilaize must run before the other methods, since the array starts null; Destroy
 * destroys each stored object and drops the array.
 */
using UnityEngine;

public class PartsObject {
  private GameObject[] m_Object = null;

	public PartsObject() {
	}

  public void Initilaize(int objectSize) {
    m_Object = new GameObject[objectSize];
  }

	public void Destroy () {
    // オブジェクト削除
    foreach(GameObject obj in m_Object) {
      if (obj != null) { 
        Object.Destroy(obj); 
      }
    }

    // 入れ物削除
    m_Object = null;
	}

  /// <summary>
  /// Overwrites the slot without destroying an object already there; idx must be below the size
  /// given to Initilaize.
  /// </summary>
  public void SetObject(int idx, GameObject go) {
    m_Object[idx] = go;

    // シェーダーをセット
    SkinnedMeshRenderer[] smr = m_Object[idx].GetComponentsInChildren<SkinnedMeshRenderer>();
    if (smr != null) {
      for (int i = 0; i < smr.Length; ++i) {
        for (int j = 0; j < smr[i].materials.Length; ++j) {
          // Replaces each material's shader with the one Shader.Find returns for its name.
          smr[i].materials[j].shader = Shader.Find(smr[i].materials[j].shader.name);
        }
      }
    }
  }

  public void SetTexture(string name, Texture texture) {
    for (int i = 0; i < m_Object.Length; ++i) {
      if (m_Object[i] != null && m_Object[i].name == name) {
        SkinnedMeshRenderer smr = m_Object[i].GetComponent <SkinnedMeshRenderer>();
        smr.material.SetTexture("_MainTex", texture);
      }
    }
  }

  public void SetActive(bool bActive) {
    LevelOfDetail lod = null;
    for (int i = 0; i < m_Object.Length; ++i) {
      if (m_Object[i] != null) {
        lod = m_Object[i].GetComponent<LevelOfDetail>();
        if (lod != null) {
          lod.SetEnable(bActive);
        }

        m_Object[i].SetActive(bActive);
      }
    }
  }

}
