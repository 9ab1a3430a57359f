using UnityEngine;

/// <summary>
/// The application manager that ItemShop keeps a field of; no script calls it.
/// </summary>
public class AppMng : MonoBehaviour {
}
