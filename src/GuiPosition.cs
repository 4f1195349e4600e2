/*
 * Bundles four float fields, fWidth, fHeight and their half-size counterparts, as one value.
 */
using UnityEngine;

public struct GuiPosition{
	public  float fWidth                        ;
    public  float fHeight                       ;
    public  float fHalfSizeW                    ;
    public  float fHalfSizeH                    ;
}
