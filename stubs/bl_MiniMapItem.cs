// Stand-in for the minimap item: ShowItem and HideItem set whether its marker shows on the minimap.
public class bl_MiniMapItem : UnityEngine.MonoBehaviour
{
	public bool shown { get; private set; }

	public void ShowItem() => shown = true;

	public void HideItem() => shown = false;
}
