/*
 * Keeps one gun of guns active; showGuns restores the last chosen gun after HideAllGuns has
 * switched every gun off.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public GameObject[] guns;
	int currentGun = 0;

	public void SwitchGun(int index)
	{
		currentGun = index;
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i].SetActive(i == index);
		}
	}

	public void HideAllGuns()
	{
		foreach (GameObject gun in guns)
		{
			gun.SetActive(false);
		}
	}

	public void showGuns()
	{
		SwitchGun(currentGun);
	}
}
