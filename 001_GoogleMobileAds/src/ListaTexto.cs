/*
 * Shows one record's id, name, points and date in four Text fields and hands that row to
 * SqliteTest.instancia. Sending for update also destroys every object tagged "lista" except one
 * named like the shown id, while deletion is keyed by this object's own name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListaTexto : MonoBehaviour
{
    public Text id;
    public Text nombre;
    public Text puntos;
    public Text fecha;


   public void RecibeDatos(string ID, string n, string p, string f)
    {
        id.text = ID;
        nombre.text = n;
        puntos.text = p;
        fecha.text = f;
    }

    public void EnviarDatos()
    {
        SqliteTest.instancia.DatosParaActualizar(id.text, nombre.text, puntos.text);
        DestruirLista();
    }

    public void BorrarIdDatos()
    {
        SqliteTest.instancia.BorrarId(this.transform.name);
    }

    void DestruirLista()
    {
        GameObject[] g = GameObject.FindGameObjectsWithTag("lista"); ;

        for (int i = 0; i < g.Length; i++)
        {
            if (g[i].name != id.text)
            {
                Destroy(g[i].gameObject);
            }
        }
    }
}
