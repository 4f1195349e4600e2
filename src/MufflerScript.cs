/*
 * Keeps one muffler model as child 0 of this object and swaps it on request. SetMufflerModel drops
 * the current child 0 and spawns the given prefab at this transform's position, rotation and
 * layer. SetMufflerPosition then moves only that child. The model count comes from MufflerData,
 * which Start initializes. AssetObjData is a plain record of asset number, name and type.
 */
using UnityEngine;

public class MufflerScript : MonoBehaviour
{
    public MufflerScript()
    {
    }

    public int GetMufflerModelMaxNum()
    {
        return MufflerData.GetMufflerDataMaxNum();
    }

	public void SetMufflerModel(int iIndex,GameObject muffler_data)
	{
        Vector3 posTemp = transform.position;
        Quaternion quatTemp = transform.rotation;
        if (transform.childCount > 0)
        {
            Transform ChildObj = transform.GetChild(0);
            // Destroy is deferred to frame end, so the old child is unparented first and the new
            // one becomes child 0 at once.
            ChildObj.parent = null;
            Destroy(ChildObj.gameObject);
        }
        // The prefab comes from muffler_data; a negative iIndex only clears the old model and
        // spawns nothing.
        if (iIndex >= 0)
        {
		    GameObject newMuffler = (GameObject)Instantiate(muffler_data,posTemp,quatTemp);
		    newMuffler.transform.parent = transform;
            ObjCtrlScript.SetObjectlayer(newMuffler.transform, transform.gameObject.layer);
        }
	}

	public void SetMufflerPosition(Vector3 vPos)
	{
        if (transform.childCount > 0)
        {
            // Only child 0 is moved, and other children keep their place.
            Transform MufflerObj = transform.GetChild(0);
            if (MufflerObj != null)
            {
                MufflerObj.position = vPos;
            }
        }
	}

	private void Start()
	{
		MufflerData.MufflerDataInitialize();
	}

    private void Update()
    {
    }
}

public struct AssetObjData
{
    public int ab_no;
    public string name;
    public int type;

    public AssetObjData(int asset_no,string asset_name,int asset_type)
    {
        ab_no = asset_no;
        name = asset_name;
        type = asset_type;
    }
}
