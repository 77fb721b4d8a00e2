// Stand-in for the Curvy spline controller: it keeps whether it runs and its speed, and moves nothing.
namespace FluffyUnderware.Curvy.Controllers
{
	public class SplineController : UnityEngine.MonoBehaviour
	{
		public float Speed;
	}
}
