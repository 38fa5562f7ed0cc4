/*
 * Moves and aims a ball from drag and button events: one drag spins it on its vertical axis,
 * another slides it sideways, and two buttons swing an aiming target. Handlers only set paired
 * flags, and Update runs at most one matching step per frame. ToqueDedo must record the touch x
 * first, because both drag handlers choose left or right from the current pointer x minus that
 * value. Each step clears its own flag at a limit, and the release handlers clear it earlier.
 */
using UnityEngine;

public class ModoFacilMovimiento : MonoBehaviour
{
    public Transform bolo;
    public Transform boloAnimado;
    public Transform boloDireccion;
    public Transform boloSeguir;

    bool posiDer;
    bool posiIzq;

    bool efectoIzq;
    bool efectoDer;

    bool anguloIzq;
    bool anguloDer;

    /// <summary>
    /// Pointer x captured at touch start, the reference point for drag direction.
    /// </summary>
    float toque;

    private void Start()
    {
        efectoIzq = false;
        efectoDer = false;

        posiDer = false;
        posiIzq = false;

        anguloIzq = false;
        anguloDer = false;

        boloDireccion.gameObject.SetActive(true);
    }

    private void Update()
    {
        // The else-if chain sets priority: while a spin flag is set, sliding and aiming wait, even
        // if their flags are also set.
        if (efectoIzq)
            RotarEfectoIzq();
        else if (efectoDer)
            RotarEfectoDer();
        else if (posiIzq)
            PosiMoveIzq();
        else if (posiDer)
            PosiMoveDer();
        else if (anguloIzq)
            AnguloBolaIzq();
        else if (anguloDer)
            AnguloBolaDer();
    }

    public void ToqueDedo()
    {
        toque = Input.mousePosition.x;
    }

    public void EfectoDrag()
    {
        float giroDir = Input.mousePosition.x - toque;
        if (giroDir < 0)
        {
            efectoIzq = true;
            efectoDer = false;
        }
        else
        { 
            efectoIzq = false;
            efectoDer = true;
        }
    }

    public void EfectoDragUp()
    {
        efectoIzq = false;
        efectoDer = false;
    }

    void RotarEfectoIzq()
    {
        // Tests the quaternion's y component, not the Euler angle; once it passes 0.4 the yaw
        // snaps to 320 degrees and the spin stops.
        if(bolo.rotation.y <= 0.4f)        
            bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y - 1f, bolo.localEulerAngles.z);        
        else
        {            
            bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, 320, bolo.localEulerAngles.z);
            efectoIzq = false;
        }

        print(bolo.rotation.y);
    }

    void RotarEfectoDer()
    {
        // Same test as the left spin, but the yaw snaps to 40 degrees.
        if (bolo.rotation.y <= 0.4f)        
            bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y + 1f, bolo.localEulerAngles.z);
        else
        {            
            bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, 40f, bolo.localEulerAngles.z);
            efectoDer = false;
        }

        print(bolo.localEulerAngles.y);
    }


    public void PosiDrag()
    {
        float giroDir = Input.mousePosition.x - toque;
        if (giroDir < 0)
        {
            posiIzq = true;
            posiDer = false;
        }
        else
        {
            posiIzq = false;
            posiDer = true;

        }
    }

    public void PosiDragUp()
    {
        posiDer = false;
        posiIzq = false;
    }

    void PosiMoveIzq()
    {
        // Slides 0.02 units per frame and clamps at -2.18; starting from 0 that takes 109 frames.
        if(bolo.localPosition.x > -2.18f)        
            bolo.localPosition = new Vector3(bolo.localPosition.x - .02f, bolo.localPosition.y, bolo.localPosition.z);        
        else
        {
            bolo.localPosition = new Vector3(-2.18f, bolo.localPosition.y, bolo.localPosition.z);
            posiIzq = false;        
        }
        BoloDirecBoloSegui();
    }

    void PosiMoveDer()
    {        
        if (bolo.localPosition.x < 2.18f)        
            bolo.localPosition = new Vector3(bolo.localPosition.x + .02f, bolo.localPosition.y, bolo.localPosition.z);        
        else
        {            
            bolo.localPosition = new Vector3(2.18f, bolo.localPosition.y, bolo.localPosition.z);
            posiDer = false;
        }
        BoloDirecBoloSegui();
    }

    void BoloDirecBoloSegui()
    {
        // Keeps the aiming pieces in line with the ball's new x: the ball's local x is written
        // into boloDireccion's local position and into boloSeguir's world position.
        boloDireccion.localPosition = new Vector3(bolo.localPosition.x, boloDireccion.localPosition.y, boloDireccion.localPosition.z);
        boloSeguir.position = new Vector3(bolo.localPosition.x, boloSeguir.position.y, boloSeguir.position.z);
    }

    public void BtnAnguloIzq()
    {        
        anguloIzq = true;
        anguloDer = false;
    }

    public void BtnAnguloDer()
    {
        anguloIzq = false;
        anguloDer = true;
    }

    void AnguloBolaIzq()
    {
        // Moves the target 0.05 per frame, clamped at -2.88 (about 58 frames from 0), and turns
        // boloDireccion to face it after every step.
        boloSeguir.position = new Vector3(boloSeguir.position.x - .05f, boloSeguir.position.y, boloSeguir.position.z);

        if(boloSeguir.position.x <= -2.88f)
        {
            boloSeguir.position = new Vector3(-2.88f, boloSeguir.position.y, boloSeguir.position.z);
            anguloIzq = false;
        }

        boloDireccion.LookAt(boloSeguir);
    }

    void AnguloBolaDer()
    {
        boloSeguir.position = new Vector3(boloSeguir.position.x + .05f, boloSeguir.position.y, boloSeguir.position.z);

        if (boloSeguir.position.x >= 2.88f)
        {
            boloSeguir.position = new Vector3(2.88f, boloSeguir.position.y, boloSeguir.position.z);
            anguloDer = false;
        }

        boloDireccion.LookAt(boloSeguir);
    }

    public void BtnAnguloUp()
    {
        anguloIzq = false;
        anguloDer = false;
    }
}
