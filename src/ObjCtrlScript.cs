/*
 * Static helpers that walk a Transform and each of its descendants recursively. Each node gets a
 * layer, an active flag with its collider, a renderer flag, or destruction.
 */
using UnityEngine;

static public class ObjCtrlScript
{
	static public void SetObjectlayer(Transform obj,int layer)
	{
		obj.gameObject.layer = layer;
		for ( int i = 0 ; i < obj.transform.childCount ; i++ )
		{
			SetObjectlayer(obj.transform.GetChild(i),layer);
		}
	}

	static public void SetObjectActive(Transform obj,bool bActive)
	{
		// コライダの有効化
		if ( obj.collider != null )
		{
			obj.collider.enabled = bActive;
		}
		
		// アクティブの設定
		obj.gameObject.active = bActive;
		
		// A parent sets its own collider and active flag before recursing, and each child then
		// does the same.
		for ( int i = 0 ; i < obj.transform.childCount ; i++ )
		{
			SetObjectActive(obj.transform.GetChild(i), bActive);
		}
	}
	
	static public void SetObjectRender(Transform obj,bool bRender)
	{
		// 自分の描画非描画
		if ( obj.renderer != null )
		{
			obj.renderer.enabled = bRender;
		}
		
		for ( int i = 0 ; i < obj.transform.childCount ; i++ )
		{
			SetObjectRender(obj.transform.GetChild(i), bRender );
		}
	}
	
	static public void AllDestroy(Transform obj)
	{
		if ( obj == null ) return;
		// Children are destroyed before their parent. Unity defers Destroy to the end of the
		// frame, so childCount and GetChild stay valid while this loop runs.
		for ( int i = 0 ; i < obj.transform.childCount ; i++ )
		{
			AllDestroy(obj.transform.GetChild(i));
		}
		MonoBehaviour.Destroy(obj.gameObject);
	}
}
