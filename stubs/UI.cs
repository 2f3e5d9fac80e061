// Stand-in for Unity's UnityEngine.UI, UnityEngine.AI and UnityEngine.SceneManagement: only what
// src/ calls. Nothing is drawn; the components hold their values.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public Image image { get { return GetComponent<Image>(); } }
	}
}

namespace UnityEngine.AI
{
	// Moves its object straight toward the destination each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public float remainingDistance { get { return destination.HasValue ? (destination.Value - transform.position).magnitude : 0f; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			float left = remainingDistance;
			if (left > 0)
				transform.position = transform.position + (destination.Value - transform.position) * System.Math.Min(1f, speed * Time.deltaTime / left);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Only named by a using in src/.
	public static class SceneManager
	{
	}
}
