using UnityEngine;
using UnityEngine.UI;

public class Puzzle : MonoBehaviour {

    //Clips de sonido
    public AudioClip openPuzzle;

    //GameObject que contiene el audioSource
    private AudioSource viewPuzzle;

    //bool's que control de las piezas conseguidas
    public static bool pieza0, pieza1, pieza2, pieza3, pieza4;

    //UI.Image's que se guardan en el prefabs del Puzzle Panel
    public Image p0,p1, p2, p3, p4;

    //Canvas UI del Puzzle
    private Canvas puzzle;

	// Use this for initialization
	void Start () {
        viewPuzzle = GetComponent<AudioSource>();
        puzzle = GameObject.Find("Puzzle").GetComponent<Canvas>(); 
	}

    //Desactivado metodo de la clase
    public void viewPieces(){
        
    }
    
    //Metodo del boton
    public void PuzzleView() {
        // Only collected pieces are enabled. Nothing is disabled here, so an image that has been
        // shown stays enabled.
        viewPuzzle.PlayOneShot(openPuzzle, 1);

        if (pieza0) {
            p0.enabled = true;
        }

        if (pieza1) {
            p1.enabled = true;
        }
        if (pieza2) {
            p2.enabled = true;
        }
        if (pieza3) {
            p3.enabled = true;
        }
        if (pieza4) {
            p4.enabled = true;
        }

        puzzle.enabled = true;


    }
    
    //Metodo del boton
    public void exitPuzzle() {
        viewPuzzle.PlayOneShot(openPuzzle, 1);
        puzzle.enabled = false;
    }



}
