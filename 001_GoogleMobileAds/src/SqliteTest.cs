/*
 * Stores game records in a local SQLite file and in a remote MySQL table named DbJuego, and builds
 * a ranking list of UI rows from the remote table. Other scripts request work by setting
 * PlayerPrefs flags that Update polls each frame, and several methods hand results back through
 * PlayerPrefs keys. Each database method opens its own connection through AbrirDb or AbrirDb1,
 * runs its statements with values bound through Marcadores and AgregarValores, and closes it
 * again. conectarOn tells whether the MySQL open succeeded. Ranking rows are first built as
 * template objects in rankin by PonerBotonesLista, then the PonerRanking coroutine clones them
 * under btnPadre one by one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using MySql.Data.MySqlClient;

public class SqliteTest : MonoBehaviour
{

    /// <summary>
    /// Connection string for the MySQL server, built once in Start from the four server fields;
    /// AbrirDb makes a new connection from it on each call, so Start must run before any remote
    /// method.
    /// </summary>
    private string datosConexion;
    /// <summary>
    /// Current MySQL connection: set by AbrirDb, closed and set to null by CerrarDb.
    /// </summary>
    public MySqlConnection conexion;
    /// <summary>
    /// True only after AbrirDb opened the connection; CerrarDb clears it, and the remote methods
    /// check it before running their statements.
    /// </summary>
    private bool conectarOn;
    /// <summary>
    /// Score texts. Indices 0 to 33 are read in the order of the columns Name, PunTotal, CasA1 to
    /// CasJ4 and Pun1 to Pun10, so index 0 is the name and 1 the total; index 34 shows the saved
    /// region.
    /// </summary>
    public Text[] cas;
    public GameObject btnPref;
    public Transform btnPadre;
    /// <summary>
    /// Name of the ranking object that DestruirListaActualizar leaves in place; set by
    /// DatosParaActualizar.
    /// </summary>
    private string ID;
    /// <summary>
    /// Counts rows read by PonerBotonesLista and LeerDbPuntos; UltimaPartida and UpdateActual reset
    /// it to 0.
    /// </summary>
    int idUltima = 0;
    /// <summary>
    /// Set by LeerDbPuntos when it finds the account row to overwrite; UpdateActual clears it.
    /// </summary>
    bool guardarOn;
    string lenguaje;
    string ultimoId;
    public Image banderaRanking;
    private string connection;
    /// <summary>
    /// Local SQLite connection opened by AbrirDb1 and closed by CerrarDb1.
    /// </summary>
    private IDbConnection dbcon;
    private IDbCommand dbcmd;
    public static SqliteTest instancia;
    /// <summary>
    /// Platform name stored by Start; it stays null on platforms other than the three checked
    /// there.
    /// </summary>
    string p;
    #region "Datos Servidor Ionos"

    private string servidorBD = "www.scores.example";
    private string nombreBD = "YOUR_DB_NAME";
    private string usuarioBD = "YOUR_DB_USER";
    private string contraseñaBD = "YOUR_DB_PASSWORD";

    #endregion
    private MySqlCommand comando = new MySqlCommand();
    /// <summary>
    /// When true, the next row built by PonerBotonesLista also sets banderaRanking; PonerRanking
    /// sets it back after each list.
    /// </summary>
    bool banOn = true;

    /// <summary>
    /// PlayerId of the row chosen by LeerDbPuntos or UpdateNombre for an update.
    /// </summary>
    string idUsuPass = string.Empty;

    /// <summary>
    /// Template rows built by PonerBotonesLista and waiting for PonerRanking to show them.
    /// </summary>
    List<GameObject> rankin = new List<GameObject>();

    /// <summary>
    /// Saves the platform under SavePlataforma so the insert and update methods can send it as the
    /// Device column. cas must hold at least 35 texts here, since index 34 is written.
    /// </summary>
    void Start()
    {
        datosConexion = "Server=" + servidorBD + ";DataBase=" + nombreBD + ";Uid=" + usuarioBD + ";Pwd=" + contraseñaBD + ";";

        if (Application.platform == RuntimePlatform.Android)
        {
            p = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            p = "IOS";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            p = "Windows";
        }
        PlayerPrefs.SetString("SavePlataforma", p);
        cas[34].text = PlayerPrefs.GetString("SaveRegion");

        lenguaje = Application.systemLanguage.ToString();

        instancia = this;
    }

    /// <summary>
    /// GuardarPartidaDB and LeerDB are reset to 0 before their call, so a call that throws is not
    /// repeated on the next frame; InsertarInicio is moved on to 3 by LeerDbRecuperar itself.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("InsertarInicio") == 2) // vuelve del terminar partida
        {
            LeerDbRecuperar();
        }
        if (PlayerPrefs.GetInt("GuardarPartidaDB") == 1)
        {
            PlayerPrefs.SetInt("GuardarPartidaDB", 0);
            Insertar();
        }
        if (PlayerPrefs.GetInt("GuardarPartidaDB") == 2)
        {
            PlayerPrefs.SetInt("GuardarPartidaDB", 0);
            LeerDbPuntos();
        }
        if (PlayerPrefs.GetInt("LeerDB") == 1)
        {
            PlayerPrefs.SetInt("LeerDB", 0);
            LeerDb();
        }
    }

    #region "Parametros"

    string Marcadores(int cantidad)
    {
        string[] marcas = new string[cantidad];
        for (int i = 0; i < cantidad; i++)
        {
            marcas[i] = "@v" + i;
        }
        return string.Join(", ", marcas);
    }

    void AgregarValores(IDbCommand cmd, object[] valores)
    {
        for (int i = 0; i < valores.Length; i++)
        {
            IDbDataParameter parametro = cmd.CreateParameter();
            parametro.ParameterName = "@v" + i;
            parametro.Value = valores[i];
            cmd.Parameters.Add(parametro);
        }
    }
    #endregion

    #region "Lee Ultima Partida Recupera Nombre, Bandera Y Device"

    //lee la mejor partida local y la sube al servidor
    public void LeerDbRecuperar()
    {
        // Holds columns 1 to 36 of the best local row, as strings.
        ArrayList arrData = new ArrayList();

        //abrimos sqlite local
        AbrirDb1();

        //hacemos un select de todos los datos de la tabla
        IDbCommand dbcmd = dbcon.CreateCommand();
        IDataReader reader;
        // The cast sorts the text scores as numbers, so the first row read is the highest local
        // score.
        string q_createTable =
            "SELECT * FROM DbJuego ORDER BY CAST(PunTotal AS INTEGER) DESC";

        dbcmd.CommandText = q_createTable;
        reader = dbcmd.ExecuteReader();
        while (reader.Read())
        {
            // The flag moves to 3 on the first row, so only that row is copied and later rows are
            // read and skipped.
            if (PlayerPrefs.GetInt("InsertarInicio") == 2) // vuelve del terminar partida
            {
                PlayerPrefs.SetInt("InsertarInicio", 3);
                for (int i = 0; i <37; i++) // el 0 es el id, no se inserta por que es autonumerico 
                {
                    if (i > 0)
                    {
                        arrData.Add(reader[i].ToString());
                    }
                }

            }
        }
        // An empty local table leaves this step too: the account goes up with an empty game.
        PlayerPrefs.SetInt("InsertarInicio", 3);

        //cerramos sqlite local
        CerrarDb1();

        // abrimos server Mysql
        AbrirDb();

        //si esta conectado inserta
        if (conectarOn)
        {
            string region = PlayerPrefs.GetString("SaveRegion");
            string device = PlayerPrefs.GetString("SavePlataforma");
            string usu = PlayerPrefs.GetString("SaveUsuario");
            string pass = PlayerPrefs.GetString("SavePass");
            string bolas = PlayerPrefs.GetInt("SaveBolasActivas").ToString();
            string boliches = PlayerPrefs.GetInt("SaveBolosActivos").ToString();

            List<object> valores = new List<object>();
            // Only the first 34 copied columns, Name to Pun10, go to the server; missing ones
            // become empty strings, and the account values below fill Region to Boliches.
            for (int i = 0; i < 34; i++)
            {
                valores.Add(i < arrData.Count ? arrData[i] : string.Empty);
            }
            valores.Add(region);
            valores.Add(device);
            valores.Add(usu);
            valores.Add(pass);
            valores.Add(bolas);
            valores.Add(boliches);

            //inserta los ultimos datos de la partida
            comando = conexion.CreateCommand();
            comando.CommandText = "INSERT INTO DbJuego (Name, PunTotal, CasA1, CasA2, CasB1, CasB2, CasC1, CasC2, CasD1, CasD2, CasE1, CasE2, CasF1, CasF2,CasG1, CasG2, CasH1, CasH2, CasI1, CasI2, CasJ1, CasJ2, CasJ3, CasJ4,Pun1, Pun2, Pun3, Pun4, Pun5, Pun6, Pun7, Pun8, Pun9, Pun10, Region, Device, Usu, Pass, Bolas, Boliches) " +
                "VALUES (" + Marcadores(valores.Count) + ")";
            AgregarValores(comando, valores.ToArray());
            comando.ExecuteNonQuery();
            // 4 marks a finished upload; if the server could not be reached the flag stays at 3.
            PlayerPrefs.SetInt("InsertarInicio", 4);
        }

        //cerramos el Mysql server
        CerrarDb();
    }
    #endregion


    //======================
    //ACCESO A BASE DE DATOS
    //======================

    #region "AbrirDb1 y CerrarDb1"

    private void AbrirDb1()
    {

        // The SQLite file is named DbJuego inside the app's persistent data folder.
        connection = "URI=file:" + Application.persistentDataPath + "/DbJuego";
        dbcon = new SqliteConnection(connection);
        dbcon.Open();

    }

    private void CerrarDb1()
    {
        dbcon.Close();
    }
    #endregion

    #region "AbrirDb y CerrarDb"

    //conexion con el servidor mysql
    private void AbrirDb()
    {

        // A new connection is made on every open; conexion is set even when Open fails, so
        // CerrarDb can still close it.
        conexion = new MySqlConnection(datosConexion);

        try
        {
            conexion.Open();
            conectarOn = true;
            Debug.Log("Conexion Correcta");

        }
        catch (MySqlException e)
        {
            // Only MySqlException is caught; conectarOn then stays false and callers skip their
            // statements. Other exceptions reach the caller.
            Debug.Log("Conexion Mala: " + e);
        }
    }

    private void CerrarDb()
    {
        conexion.Close();
        conexion = null;
        conectarOn = false;
    }
    #endregion

    #region "CrearDb, BorrarDb, Insertar, LeerDb, LeerDbPuntos, UpdateActual, Borrar velocidad 0.1sg"

    public void CrearDb()
    {
        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            // Creates 42 columns. Readers use their positions: 0 PlayerId, 1 Name, 2 PunTotal, 3
            // to 24 the Cas columns, 25 to 34 Pun1 to Pun10, 35 Region, 36 Device, 37 Usu, 38
            // Pass, 39 Bolas, 40 Boliches, 41 Date. Scores are stored as TEXT.
            comando.CommandText =
                "CREATE TABLE IF NOT EXISTS DbJuego (PlayerId INT NOT NULL PRIMARY KEY AUTO_INCREMENT UNIQUE, Name TEXT, PunTotal TEXT, CasA1 TEXT, CasA2 TEXT, CasB1 TEXT, CasB2 TEXT, CasC1 TEXT, CasC2 TEXT, CasD1 TEXT, CasD2 TEXT, CasE1 TEXT, CasE2 TEXT, CasF1 TEXT, CasF2 TEXT, CasG1 TEXT, CasG2 TEXT, CasH1 TEXT, CasH2 TEXT, CasI1 TEXT, CasI2 TEXT, CasJ1 TEXT, CasJ2 TEXT, CasJ3 TEXT, CasJ4 TEXT, Pun1 TEXT, Pun2 TEXT, Pun3 TEXT, Pun4 TEXT, Pun5 TEXT, Pun6 TEXT, Pun7 TEXT, Pun8 TEXT, Pun9 TEXT, Pun10 TEXT, Region TEXT, Device TEXT, Usu TEXT, Pass TEXT, Bolas TEXT, Boliches TEXT, Date TIMESTAMP DEFAULT CURRENT_TIMESTAMP )";
            comando.ExecuteReader();
        }

        CerrarDb();
    }

    public void BorrarDb(string nombre)
    {
        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            // The name goes in backquotes with any backquote doubled, so it stays one identifier;
            // null becomes an empty name.
            comando.CommandText = "DROP TABLE `" + (nombre ?? string.Empty).Replace("`", "``") + "`";
            comando.ExecuteNonQuery();
        }

        CerrarDb();
    }

    public void BtnInsert()
    {
        Insertar();
    }

    void Insertar()
    {
        print("Insertar");
        //ponemos los text de los marcadores
        AbrirDb();

        if (conectarOn)
        {
            string region = PlayerPrefs.GetString("SaveRegion");
            string device = PlayerPrefs.GetString("SavePlataforma");
            string usu = PlayerPrefs.GetString("SaveUsuario");
            string pass = PlayerPrefs.GetString("SavePass");
            string bolas = PlayerPrefs.GetInt("SaveBolasActivas").ToString();
            string boliches = PlayerPrefs.GetInt("SaveBolosActivos").ToString();

            List<object> valores = new List<object>();
            // Values follow the column list of the INSERT: cas[0] to cas[33], then the six account
            // values, 40 in all.
            for (int i = 0; i < 34; i++)
            {
                valores.Add(cas[i].text);
            }
            valores.Add(region);
            valores.Add(device);
            valores.Add(usu);
            valores.Add(pass);
            valores.Add(bolas);
            valores.Add(boliches);

            comando = conexion.CreateCommand();
            comando.CommandText = "INSERT INTO DbJuego (Name, PunTotal, CasA1, CasA2, CasB1, CasB2, CasC1, CasC2, CasD1, CasD2, CasE1, CasE2, CasF1, CasF2,CasG1, CasG2, CasH1, CasH2, CasI1, CasI2, CasJ1, CasJ2, CasJ3, CasJ4,Pun1, Pun2, Pun3, Pun4, Pun5, Pun6, Pun7, Pun8, Pun9, Pun10, Region, Device, Usu, Pass, Bolas, Boliches) " +
                "VALUES (" + Marcadores(valores.Count) + ")";
            AgregarValores(comando, valores.ToArray());
            comando.ExecuteNonQuery();

            CerrarDb();
        }
        // These flags are set whether or not the server could be reached.
        PlayerPrefs.SetInt("LeerDbOn", 1);
        PlayerPrefs.SetInt("InsertarInicio", 3);
    }

    void InsertarMejorInicio()
    {
        AbrirDb();

        string region = PlayerPrefs.GetString("SaveRegion");
        string device = PlayerPrefs.GetString("SavePlataforma");
        string usu = PlayerPrefs.GetString("SaveUsuario");
        string pass = PlayerPrefs.GetString("SavePass");
        string bolas = PlayerPrefs.GetInt("SaveBolasActivas").ToString();
        string boliches = PlayerPrefs.GetInt("SaveBolosActivos").ToString();

        List<object> valores = new List<object>();
        // The same 40 values as Insertar, taken from saved PlayerPrefs keys: name, total, 22
        // marker texts and 10 point texts, then the account values.
        valores.Add(PlayerPrefs.GetString("SaveNombreM"));
        valores.Add(PlayerPrefs.GetInt("SaveTotalPuntosM").ToString());
        for (int i = 0; i < 22; i++)
        {
            valores.Add(PlayerPrefs.GetString("SaveAraTexMarcadorM" + i));
        }
        for (int i = 0; i < 10; i++)
        {
            valores.Add(PlayerPrefs.GetString("SaveAraTexPuntosM" + i));
        }
        valores.Add(region);
        valores.Add(device);
        valores.Add(usu);
        valores.Add(pass);
        valores.Add(bolas);
        valores.Add(boliches);

        dbcmd = dbcon.CreateCommand();
        dbcmd.CommandText = "INSERT INTO DbJuego (Name, PunTotal, CasA1, CasA2, CasB1, CasB2, CasC1, CasC2, CasD1, CasD2, CasE1, CasE2, CasF1, CasF2,CasG1, CasG2, CasH1, CasH2, CasI1, CasI2, CasJ1, CasJ2, CasJ3, CasJ4,Pun1, Pun2, Pun3, Pun4, Pun5, Pun6, Pun7, Pun8, Pun9, Pun10, Region, Device, Usu, Pass, Bolas, Boliches) " +
               "VALUES (" + Marcadores(valores.Count) + ")";
        AgregarValores(dbcmd, valores.ToArray());
        dbcmd.ExecuteNonQuery();


        CerrarDb();
        PlayerPrefs.SetInt("LeerDbOn", 1);


    }
    #endregion

    #region "Buscar caracter segun teclado y caracter Buscar"

    public void buscar()
    {
    }

    public void buscarConTeclado()
    {
    }

    private void LeerDbBuscar(string caracter)
    {
        AbrirDb();

        IDbCommand dbcmd1 = dbcon.CreateCommand();
        IDataReader reader;
        string q_createTable =
            "SELECT * FROM my_table WHERE Name LIKE @v0";
        dbcmd1.CommandText = q_createTable;
        // The text is wrapped in % so any Name containing it matches, e.g. "an" becomes "%an%"; a
        // % or _ inside the text still acts as a LIKE wildcard.
        AgregarValores(dbcmd1, new object[] { "%" + caracter + "%" });
        reader = dbcmd1.ExecuteReader();

        while (reader.Read())
        {
            PonerBotonesLista(reader);
        }

        CerrarDb();
    }
    #endregion

    #region "Confirmar Usuario y Password"

    /// <summary>
    /// Checks an account against the server. Rows sharing either the user or the pass are read, so
    /// one query can tell a wrong user from a wrong pass. Returns true only if some row matches
    /// both; when the server cannot be reached it returns false without calling DetectaLoginMal.
    /// </summary>
    public bool LeerDbPass(string usu, string pass)
    {
        bool cuentaOk = false; // cuenta correcta
        bool usuOk = false; // si hay algun usuario igual
        bool passOk = false; // si hay algun pass igual

        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();

            comando.CommandText = "SELECT * FROM DbJuego WHERE Usu = @v0 OR Pass = @v1";
            AgregarValores(comando, new object[] { usu, pass });
            MySqlDataReader reader = comando.ExecuteReader();

            while (reader.Read())
            {
                // A full match also restores the account's ball and pin counts from columns 39 and
                // 40; int.Parse throws if they are not whole numbers.
                if (usu == reader[37].ToString() && pass == reader[38].ToString())
                {
                    cuentaOk = true;

                    int bolas = int.Parse(reader[39].ToString());
                    int boliches = int.Parse(reader[40].ToString());

                    PlayerPrefs.SetInt("SaveBolasActivas", bolas);
                    PlayerPrefs.SetInt("SaveBolosActivos", boliches);
                    PlayerPrefs.SetInt("SaveSelecMenuOn", 1);
                    PlayerPrefs.SetInt("MenuGanado", 1);
                }
                if (usu == reader[37].ToString())
                {
                    print(usu);
                    usuOk = true;
                }
                if (pass == reader[38].ToString())
                {
                    passOk = true;
                }
            }
            // Example: user "u1" exists with another pass, and the typed pass belongs to a
            // different account: usuOk and passOk are true, cuentaOk false, so DetectaLoginMal
            // gets (true, false).
            UsuPass up = GameObject.Find("CanvasMarcador").GetComponent<UsuPass>();
            // For a known user only its own pass counts; another account's pass is still a wrong pass.
            up.DetectaLoginMal(usuOk, usuOk ? cuentaOk : passOk);
        }
        CerrarDb();

        return cuentaOk;
    }
    #endregion

    #region "Leer DB"

    //lee database y pone los datos en text
    public void LeerDb()
    {
        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            // SIGNED makes the order numeric, so "100" ranks above "99".
            comando.CommandText = "SELECT * FROM DbJuego ORDER BY CAST(PunTotal AS SIGNED) DESC";
            MySqlDataReader reader = comando.ExecuteReader();


            while (reader.Read())
            {
                PonerBotonesLista(reader);
            }

            // All rows are already in rankin when the coroutine starts, and it uses only those
            // objects, so CerrarDb can run before they are shown.
            StartCoroutine(PonerRanking(string.Empty));
        }
        CerrarDb();
    }



    /// <summary>
    /// Builds one ranking row from the current reader row and adds it to rankin without parenting
    /// it. The object is named by PlayerId, and child i of the prefab receives column i, so the
    /// prefab's child order must follow the column order.
    /// </summary>
    void PonerBotonesLista(IDataReader reader)
    {
        idUltima++;
        GameObject temPrefab = Instantiate(btnPref) as GameObject;
        temPrefab.name = reader[0].ToString();

        for (int i = 0; i < 39; i++)
        {
            string punMarFin = reader[i].ToString();
            if (i > 0)
            {
                // The flag sprite is loaded from Resources by the region name in column 35. The
                // first row after banOn is reset also sets banderaRanking, so with LeerDb's order
                // this is the top score's flag.
                Sprite bandSp = Resources.Load<Sprite>(reader[35].ToString());
                if (banOn)
                {
                    banderaRanking.sprite = bandSp;
                    banOn = false;
                }

                temPrefab.transform.Find("Bandera").GetComponent<Image>().sprite = bandSp;
                temPrefab.transform.Find("Device").GetComponent<Text>().text = reader[36].ToString();
                if (temPrefab.transform.GetChild(i).GetComponent<Text>())
                {
                    temPrefab.transform.GetChild(i).GetComponent<Text>().text = punMarFin;
                    // The three marks "-", "/" and "X" are shown in red.
                    if (punMarFin == "-" || punMarFin == "/" || punMarFin == "X")
                    {
                        temPrefab.transform.GetChild(i).GetComponent<Text>().color = Color.red;
                    }

                }
            }
            // Child 37 would show the user; its text is replaced by the date from column 41 in
            // dd-MM-yy form.
            if (i == 37)
            {
                string encodedDate = String.Format("{0:dd-MM-yy}", reader[41]);
                temPrefab.transform.GetChild(i).GetComponent<Text>().text = encodedDate;
                // If this row belongs to the saved account, its ball and pin counts go back to
                // PlayerPrefs and the row is labeled for the player in English or Spanish, by
                // system language.
                if (PlayerPrefs.GetString("SaveUsuario") == reader[37].ToString() && PlayerPrefs.GetString("SavePass") == reader[38].ToString())
                {
                    int bolas = int.Parse(reader[39].ToString());
                    int boliches = int.Parse(reader[40].ToString());
                    PlayerPrefs.SetInt("SaveBolasActivas", bolas);
                    PlayerPrefs.SetInt("SaveBolosActivos", boliches);
                    PlayerPrefs.SetInt("MenuGanado", 1);
                    if (lenguaje !="Spanish")
                    {
                        temPrefab.transform.Find("Imei").GetComponent<Text>().text = "It's me";
                    }
                    else
                    {
                        temPrefab.transform.Find("Imei").GetComponent<Text>().text = "Soy Yo";
                    }
                }
                else
                {

                    temPrefab.transform.Find("Imei").GetComponent<Text>().text = String.Empty;
                }
                
            }
        }

        rankin.Add(temPrefab);
    }

    /// <summary>
    /// Marks the shown row for PlayerId dato. Clones made by PonerRanking carry Unity's "(Clone)"
    /// suffix, so id "12" is found as "12(Clone)".
    /// </summary>
    void UltimaPartida(string dato)
    {
        btnPadre.Find(dato + "(Clone)").transform.Find("Date").GetComponent<Text>().color = Color.red;
        if (lenguaje !="Spanish")
        {
            btnPadre.Find(dato + "(Clone)").transform.Find("Date").GetComponent<Text>().text += "  Last";
        }
        else
        {
            btnPadre.Find(dato + "(Clone)").transform.Find("Date").GetComponent<Text>().text += "  Ultima";
        }
        idUltima = 0;
    }

    /// <summary>
    /// Shows rankin one row every 0.1 s: each template is cloned, plays its sound at the SaveFx
    /// volume, and is placed under btnPadre at unit scale and the parent's origin. Then the
    /// templates are destroyed and the list is cleared. rankin must not change while the foreach
    /// runs, since a List throws when modified during enumeration.
    /// </summary>
    IEnumerator PonerRanking(string dato)
    {
        foreach (GameObject item in rankin)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject temPrefab = Instantiate(item);
            temPrefab.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
            temPrefab.GetComponent<AudioSource>().Play();
            temPrefab.transform.SetParent(btnPadre);
            temPrefab.transform.localScale = Vector3.one;
            temPrefab.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < rankin.Count; i++)
        {
            GameObject item = rankin[i];
            Destroy(item);

        }
        rankin.Clear();
        banOn = true;
    }
    #endregion

    #region "LeerDb Puntos y UpdateActual"

    //lee database y pone los datos en text
    public void LeerDbPuntos()
    {
        // Finds the saved account's row whose score is below the new total in TotalPuntosDB, then
        // overwrites it through UpdateActual after the connection is closed.
        string usu = PlayerPrefs.GetString("SaveUsuario");
        string pass = PlayerPrefs.GetString("SavePass");

        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            // PunTotal is TEXT, so this order compares characters: "95" comes before "150".
            comando.CommandText = "SELECT * FROM DbJuego ORDER BY PunTotal DESC";
            MySqlDataReader reader = comando.ExecuteReader();
            while (reader.Read())
            {
                idUltima++;

                if (usu == reader[37].ToString() && pass == reader[38].ToString())
                {
                    // The first matching row with a lower score wins; a matching row with an equal
                    // or higher score is passed over. Example with new total 90 and account rows
                    // "95" and "80": "95" is read first and skipped, then 80 < 90, so that row's
                    // PlayerId is kept.
                    if (!guardarOn)
                    {
                        string puntosJugador = reader[2].ToString();
                        // An empty score counts as 0; any other non-number makes int.Parse throw.
                        if (puntosJugador.Length == 0)
                        {
                            puntosJugador = "0";
                        }
                        int puntos = int.Parse(puntosJugador);
                        if (puntos < PlayerPrefs.GetInt("TotalPuntosDB"))
                        {
                            idUsuPass = reader[0].ToString();
                            print("Usuario: " + reader[37].ToString());
                            guardarOn = true;
                        }
                    }
                }
            }
        }
        CerrarDb();

        if (guardarOn)
        {
            UpdateActual(idUsuPass);
        }
        print("Correcto");
        // The total is cleared whether or not a row was updated.
        PlayerPrefs.SetInt("TotalPuntosDB", 0);

        StartCoroutine(RetardoPublicidad());

    }

    /// <summary>
    /// Waits 3 s, then sets SaveIntertetial to 1 for another script to act on.
    /// </summary>
    IEnumerator RetardoPublicidad()
    {
        yield return new WaitForSeconds(3f);
        PlayerPrefs.SetInt("SaveIntertetial", 1);
    }

    void UpdateActual(string idImei)
    {
        string region = PlayerPrefs.GetString("SaveRegion");
        string device = PlayerPrefs.GetString("SavePlataforma");
        string bolas = PlayerPrefs.GetInt("SaveBolasActivas").ToString();
        string boliches = PlayerPrefs.GetInt("SaveBolosActivos").ToString();

        List<object> valores = new List<object>();
        for (int i = 0; i < 34; i++)
        {
            valores.Add(cas[i].text);
        }
        valores.Add(region);
        valores.Add(device);
        valores.Add(bolas);
        valores.Add(boliches);
        valores.Add(idImei);

        AbrirDb();
        comando = conexion.CreateCommand();
        comando.CommandText = "UPDATE DbJuego SET Name = @v0 , PunTotal = @v1 , CasA1 = @v2 , CasA2 = @v3 , CasB1 = @v4 , CasB2 = @v5 , CasC1 = @v6 , CasC2 = @v7 , CasD1 = @v8 , CasD2 = @v9 , CasE1 = @v10 , CasE2 = @v11 , CasF1 = @v12 , CasF2 = @v13 , CasG1 = @v14 , CasG2 = @v15 , CasH1 = @v16 , CasH2 = @v17 , CasI1 = @v18 , CasI2 = @v19 , CasJ1 = @v20 , CasJ2 = @v21 , CasJ3 = @v22 , CasJ4 = @v23 , Pun1 = @v24 , Pun2 = @v25 , Pun3 = @v26 , Pun4 = @v27 , Pun5 = @v28 , Pun6 = @v29 , Pun7 = @v30 , Pun8 = @v31 , Pun9 = @v32 , Pun10 = @v33 , Region = @v34 , Device = @v35 , Bolas = @v36 , Boliches = @v37 WHERE PlayerId = @v38 ";
        AgregarValores(comando, valores.ToArray());
        comando.ExecuteScalar();
        CerrarDb();
        // Clears the choice so the next LeerDbPuntos searches again.
        idUsuPass = string.Empty;
        idUltima = 0;
        guardarOn = false;
    }
    /// <summary>
    /// Renames the saved account's row over two connections: the first finds its PlayerId, the
    /// second writes the keyboard text as Name and stores it under the Nombre key.
    /// </summary>
    public void UpdateNombre()
    {
        MySqlDataReader reader;
        string usu = PlayerPrefs.GetString("SaveUsuario");
        string pass = PlayerPrefs.GetString("SavePass");

        AbrirDb();

        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            comando.CommandText = "SELECT * FROM DbJuego ORDER BY PunTotal DESC";
            reader = comando.ExecuteReader();
            while (reader.Read())
            {
                if (usu == reader[37].ToString() && pass == reader[38].ToString())
                {
                    if (!guardarOn)
                    {
                        // Each match overwrites idUsuPass, so the last matching row read is
                        // renamed; if none matches, idUsuPass keeps its earlier value.
                        idUsuPass = reader[0].ToString();

                    }
                }
            }
        }
        CerrarDb();

        AbrirDb();
        if (conectarOn)
        {
            comando = conexion.CreateCommand();
            string validarNewName = TecladoMarcador.instancia.texTeclado.text;
            comando.CommandText = "UPDATE DbJuego SET Name = @v0 WHERE PlayerId = @v1 ";
            AgregarValores(comando, new object[] { validarNewName, idUsuPass });
            comando.ExecuteScalar();
            PlayerPrefs.SetString("Nombre", validarNewName);
        }

        CerrarDb();
    }
    #endregion

    #region "Recuperar Password"
    // Recupera la contraseña si se olvida 
    public string LeerRecuperarPass(string usuario)
    {
        // Returns the Pass column of the last row with this exact user, or an empty string when
        // none is found or the server cannot be reached.
        print(usuario);
        string passRecuperada = string.Empty;

        AbrirDb();

        if (conectarOn)
        {
            print("dentro");
            comando = conexion.CreateCommand();

            comando.CommandText = "SELECT * FROM DbJuego WHERE Usu = @v0";
            AgregarValores(comando, new object[] { usuario });
            MySqlDataReader reader = comando.ExecuteReader();

            while (reader.Read())
            {
                if (usuario == reader[37].ToString())
                {
                    print(usuario);
                    passRecuperada = reader[38].ToString();
                }
            }
        }
        CerrarDb();
        return passRecuperada;
    }
    #endregion

    #region "Borrar"
    public void Borrar()
    {
    }

    /// <summary>
    /// Deletes one server row by PlayerId, then reads the whole table again through LeerDb, which
    /// adds the rows to the ranking.
    /// </summary>
    public void BorrarId(string id)
    {
        AbrirDb();
        dbcmd = conexion.CreateCommand();
        string q_createTable = "DELETE FROM DbJuego WHERE PlayerId = (@v0)";
        dbcmd.CommandText = q_createTable;
        AgregarValores(dbcmd, new object[] { id });
        dbcmd.ExecuteNonQuery();
        CerrarDb();
        LeerDb();
    }
    #endregion

    #region "Actualizar"
    /// <summary>
    /// Only Id is kept, as the name DestruirListaActualizar spares.
    /// </summary>
    public void DatosParaActualizar(string Id, string n, string p)
    {
        ID = Id;
    }
    public void Actualizar()
    {
    }
    #endregion
    #region "Destruir Lista Table Hacer Checkpoint"

    /// <summary>
    /// Drops a table from the local SQLite file. The name is double-quoted with inner quotes
    /// doubled, and IF EXISTS makes a missing table no error.
    /// </summary>
    public void deleteAllData(string table_name)
    {
        AbrirDb1();
        dbcmd = dbcon.CreateCommand();
        dbcmd.CommandText = "DROP TABLE IF EXISTS \"" + (table_name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        dbcmd.ExecuteNonQuery();
        CerrarDb1();
    }

    /// <summary>
    /// Removes every object tagged lista; Unity destroys them at the end of the frame.
    /// </summary>
    public void DestruirLista()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("lista");
        for (int k = 0; k < go.Length; k++)
        {
            Destroy(go[k].gameObject);
        }
    }

    /// <summary>
    /// Works like DestruirLista but leaves the object whose name equals ID.
    /// </summary>
    void DestruirListaActualizar()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("lista");
        for (int k = 0; k < go.Length; k++)
        {
            if (go[k].name == ID)
            {

            }
            else
            {
                Destroy(go[k].gameObject);
            }
        }
    }
    #endregion  
}
