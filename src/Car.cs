using UnityEngine;

/// <summary>
/// Stats and state of the player's car. The stats are the car's own values (set on each car; the
/// garage that would change them is not part of this code).
/// </summary>
public class Car : MonoBehaviour
{
	public float speed = 130f;                // vitesse maximale
	public float firstAcceleration = 0.015f;
	public float secondAcceleration = 0.01f;  // au-dessus de 100 hors mobile
	public float bracking = 400f;             // force de freinage
	public float direction = 10f;

	public bool isDead;
	public bool isAccelerating;
	public bool isBracking;
	public bool isDecelerating;

	// Cube maps de reflet de la carrosserie, une par carte
	public Texture cubeMapParis;
	public Texture cubeMapPeriphSud;
	public Texture cubeMapPeriphNord;
	public Texture cubeMapForet;
	public Texture cubeMapTunnel;

	// Met la voiture en état de départ avant que PlayerController lise ses caractéristiques
	public void setStats()
	{
		isDead = false;
		isAccelerating = false;
		isBracking = false;
		isDecelerating = false;
	}

	public float getSpeed()
	{
		return speed;
	}

	public float getFirstAcceleration()
	{
		return firstAcceleration;
	}

	public float getSecondAcceleration()
	{
		return secondAcceleration;
	}

	public float getBracking()
	{
		return bracking;
	}

	public float getDirection()
	{
		return direction;
	}

	public void changeCubeMapParis()
	{
		changeCubeMap(cubeMapParis);
	}

	public void changeCubeMapPeriphSud()
	{
		changeCubeMap(cubeMapPeriphSud);
	}

	public void changeCubeMapPeriphNord()
	{
		changeCubeMap(cubeMapPeriphNord);
	}

	public void changeCubeMapForet()
	{
		changeCubeMap(cubeMapForet);
	}

	public void changeCubeMapTunnel()
	{
		changeCubeMap(cubeMapTunnel);
	}

	// Met la cube map sur les matériaux de la carrosserie (l'enfant tagué Car)
	private void changeCubeMap(Texture cubeMap)
	{
		foreach (Transform child in transform)
		{
			if (child.gameObject.tag == "Car")
			{
				foreach (Material material in child.GetComponent<MeshRenderer>().materials)
				{
					material.SetTexture("_Cube", cubeMap);
				}
			}
		}
	}
}
