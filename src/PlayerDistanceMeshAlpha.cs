/*
 * Fades all child meshes by how far ahead of the player they are, writing the alpha of _Color
 * through a MaterialPropertyBlock instead of editing shared materials. AwakeBase collects the
 * renderers, OnEnable resets alpha to 1 while the game runs, and Update recomputes alpha every
 * frame.
 */
using UnityEngine;

public class PlayerDistanceMeshAlpha : DynamicScriptBase
{
    

    MeshRenderer[] showMeshRenderers;
	const string SHADER_TINT_COLOR = "_Color";
	/// <summary>
	/// Only alpha changes; RGB stays white.
	/// </summary>
	Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	MaterialPropertyBlock propertyBlock;

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);

    }
    protected override void AwakeBase()
    {
        base.AwakeBase();

        showMeshRenderers = _thisTransform.GetComponentsInChildren<MeshRenderer>();
    }
	/// <summary>
	/// 渐现的正确解决方式:转成transparent，利用shader来实现_color.a的透明变化
	/// </summary>
	void OnEnable()
	{
		// The renderers are null until AwakeBase has run, and the reset happens only while the
		// game is running.
		if (showMeshRenderers != null && GameManager.IsRun ()) {
			for (int i = 0; i < showMeshRenderers.Length; i++) {
				MeshRenderer m = showMeshRenderers [i];
				color.a = 1f;
				if (propertyBlock == null) propertyBlock = new MaterialPropertyBlock ();
				// Reading the block before writing keeps any other per-renderer values; one block
				// is reused for every renderer.
				m.GetPropertyBlock (propertyBlock);
				propertyBlock.SetColor (SHADER_TINT_COLOR, color);
				m.SetPropertyBlock (propertyBlock);
			}
		}
    }

	void Update()
	{
		if (GameManager.IsRun ()) {
			float z = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
			// With rangeRunObj 50, player z 100 and object z 200, the distance is 50, giving alpha
			// 0.5. Objects within 150 get 0, and objects beyond 250 get 1.
			float distance = _thisTransform.position.z - (z + Global.GetConstants().rangeRunObj);
			float value = (distance/100f);
			float alpha = Mathf.Clamp01 (value);
			for (int i = 0; i < showMeshRenderers.Length; i++) {
				MeshRenderer m = showMeshRenderers [i];
				color.a = alpha;
				if (propertyBlock == null) propertyBlock = new MaterialPropertyBlock ();
				m.GetPropertyBlock (propertyBlock);
				propertyBlock.SetColor (SHADER_TINT_COLOR, color);
				m.SetPropertyBlock (propertyBlock);
			}
		}
    }
}
