/*
 * On start, calls MenuGanado on the assigned scriptToque; the empty Main has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class RecargaMenu : MonoBehaviour
{
    public scriptToque scrToque;

    // Use this for initialization
    public virtual void Start()
	{
        scrToque.MenuGanado();
	}
	
	public virtual void Main () {
	
	}
}
