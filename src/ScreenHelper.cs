using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps objectInWorldSpace on the world point under uiImage, recomputed every frame so it follows
/// the image when the UI moves.
/// </summary>
public class ScreenHelper : MonoBehaviour 
{
	public GameObject objectInWorldSpace;
	public Image uiImage;	
	// La posición de la imagen en el mundo 3D
	private Vector3 posicionDeLaImagenEnElMundo3D;
	
	void Start () {
	}

	public void Init()
	{
		// Only primes the cached position; Update overwrites it on the next frame.
		posicionDeLaImagenEnElMundo3D = Camera.main.ScreenToWorldPoint(uiImage.transform.position);
	}

	void Update () {
		UpdateObjectPosition ();
	}

	private void UpdateObjectPosition ()  
	{
		// Both references are checked each frame, so an unassigned image or object simply leaves
		// the world object where it is.
		if (uiImage != null && objectInWorldSpace != null) {
			// Obtenemos la posición en el mundo 3D correspondiente a la posición de la imagen en la pantalla
			posicionDeLaImagenEnElMundo3D = Camera.main.ScreenToWorldPoint(uiImage.transform.position);

			// Ajustamos el z para trabajar en 2D (opcional si ya estás trabajando en 3D)
			posicionDeLaImagenEnElMundo3D.z = 0;

			// Actualizamos la posición del objeto en el mundo 3D
			objectInWorldSpace.transform.position = posicionDeLaImagenEnElMundo3D;
		}
	}

	public void UpdatePosition()
	{
	}
}
