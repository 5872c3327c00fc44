/*
 * Subclass of GUIAnim that forwards each animation hook unchanged to the base class. The
 * exceptions are Anim_Start, overridden with an empty body, and an Update that does nothing.
 */
using UnityEngine;
public class GEAnim : GUIAnim {
    public override void Anim_Awake() { base.Anim_Awake(); }
    /// <summary>
    /// Left empty, so the base Anim_Start does not run for this class.
    /// </summary>
    public override void Anim_Start() { }
    void Update() { }
    public override void Anim_In_Move() { base.Anim_In_Move(); }
    public override void Anim_In_Rotate() { base.Anim_In_Rotate(); }
    public override void Anim_In_Scale() { base.Anim_In_Scale(); }
    public override void Anim_In_Fade() { base.Anim_In_Fade(); }
    public override void Anim_Out_Move() { base.Anim_Out_Move(); }
    public override void Anim_Out_Rotate() { base.Anim_Out_Rotate(); }
    public override void Anim_Out_Scale() { base.Anim_Out_Scale(); }
    public override void Anim_Out_Fade() { base.Anim_Out_Fade(); }
    public override void Anim_Idle_ScaleLoop(float delay) { base.Anim_Idle_ScaleLoop(delay); }
    public override void Anim_Idle_StopScaleLoop() { base.Anim_Idle_StopScaleLoop(); }
    public override void Anim_Idle_FadeLoop(float delay) { base.Anim_Idle_FadeLoop(delay); }
    public override void Anim_Idle_StopFadeLoop() { base.Anim_Idle_StopFadeLoop(); }
}
