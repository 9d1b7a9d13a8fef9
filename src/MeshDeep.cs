/*
 * Assigns the sorting layer named by Layer to every MeshRenderer and SkinnedMeshRenderer on this
 * object and its children. It also runs in the editor, and it applies the layer on Start, on each
 * change of Layer, and from the Execute context menu item.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshDeep : MonoBehaviour
{
    [SerializeField]
    private string strLayer = string.Empty;
    /// <summary>
    /// Reapplies the layer only when the new name differs from the stored one.
    /// </summary>
    public string Layer
    {
        get
        {
            return strLayer;
        }
        set
        {
            if (value != strLayer)
            {
                strLayer = value;
                SetMeshDeep(gameObject);
            }
        }
    }
    private void SetMeshDeep(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        MeshRenderer[] meshs = go.transform.GetComponentsInChildren<MeshRenderer>();
        if (meshs != null && meshs.Length > 0)
        {
            for (int i = 0; i < meshs.Length; i++)
            {
                meshs[i].sortingLayerName = Layer;
            }
        }
        SkinnedMeshRenderer[] smeshs = GetComponentsInChildren<SkinnedMeshRenderer>();
        if (smeshs != null)
        {
            for (int i = 0; i < smeshs.Length; i++)
            {
                if (smeshs[i] != null)
                {
                    smeshs[i].sortingLayerName = Layer;
                }
            }
        }
    }
    void Start()
    {
        SetMeshDeep(gameObject);
    }
    [ContextMenu("Execute")]
    public void Execute()
    {
        SetMeshDeep(gameObject);
    }
}
