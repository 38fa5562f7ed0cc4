using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the host's commands on a fresh PlayerPrefs folder and returns what it printed.
static class Juego
{
    public static string Carpeta;

    // Starts scene "juego" on an empty PlayerPrefs folder (or the given one) in the given language.
    public static string Iniciar(string idioma = "en_US.UTF-8", string carpeta = null)
    {
        Carpeta = carpeta ?? Directory.CreateTempSubdirectory("juego").FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Carpeta);
        Environment.SetEnvironmentVariable("LANG", idioma);
        Motor.errores.Clear();
        Motor.toques.Clear();
        return Capturar(Mandos.Iniciar);
    }

    public static string Correr(params string[] comandos) =>
        Capturar(() => { foreach (var c in comandos) Mandos.Ejecutar(c); });

    static string Capturar(Action accion)
    {
        var antes = Console.Out;
        var salida = new StringWriter();
        Console.SetOut(salida);
        try { accion(); }
        finally { Console.SetOut(antes); }
        return salida.ToString();
    }

    // The value of "clave=" on the first output line that starts with "etiqueta:".
    public static string Valor(string salida, string etiqueta, string clave)
    {
        foreach (var linea in salida.Split('\n'))
            if (linea.StartsWith(etiqueta + ":"))
                foreach (var parte in linea.Substring(etiqueta.Length + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    if (parte.StartsWith(clave + "=")) return parte.Substring(clave.Length + 1);
        return null;
    }

    public static string Linea(string salida, string etiqueta)
    {
        string hallada = null;
        foreach (var linea in salida.Split('\n'))
            if (linea.StartsWith(etiqueta + ":")) hallada = linea.Substring(etiqueta.Length + 1).Trim();
        return hallada;
    }

    public static void SinErrores() => Assert.Empty(Motor.errores);
}
