using UnityEngine;

/// <summary>
/// Holds no fields or methods beyond an empty constructor.
/// </summary>
public class GuiArrayBg {
    
	// Use this for initialization
    public GuiArrayBg() {
    }
}
