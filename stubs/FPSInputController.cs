// Stand-in for FPSInputController of Unity's Standard Assets (first-person input): empty.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
