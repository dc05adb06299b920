// Stand-in for UnityEngine.SceneManagement: the namespace only, as nothing in it is called.
namespace UnityEngine.SceneManagement { }
