/*
 * Loads level layouts from PlayerPrefs or an HTTP level server, reads each level's skybox number
 * and end distance, and keeps its "el" nodes in a static list until the scene is loaded;
 * loadMyObjectsAfterSceneLoad then instantiates them as prefabs and records the level id. In the
 * other direction it serializes MainView.allobjs to the same XML and PUTs it to the server, and
 * Update turns the resulting flags into PlayerPrefs records or a local save. getLevelDataAt must
 * run before loadMyObjectsAfterSceneLoad, because it sets the shared levelpath and allnodes.
 * Update also drives a countdown shown in a GUIText.
 */
using UnityEngine;
using System;


using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Text;

public class LevelParser : MonoBehaviour
{
    /// <summary>
    /// Last XML produced by getallobj_str; localSaveFun writes it to PlayerPrefs when an upload
    /// fails.
    /// </summary>
    private string XmlizedString = "<main></main>";
    private string timedis;
    private float sec;

    private int min;
    private int hou;
    public static GUIText displaytimer;
    public static LevelParser mee;

    private static string levelpath;
    /// <summary>
    /// When set, the next Update resets the countdown to 23 hours, 59 minutes and 60 seconds, then
    /// clears the flag.
    /// </summary>
    public static bool dialychallenge;


    public GameObject loadingscreen;
    /// <summary>The level server's address (this machine's stand-in by default).</summary>
    public string levelServerUrl = "http://localhost:8765/";
    public string currentVersion;

    // Use this for initialization
    void Start()
    {
        loadingscreen.gameObject.SetActive(false);


        // The object and this component survive scene changes, and mee gives static code a handle
        // to this instance.
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(this);
        mee = this;
        startime = true;
        sec = 0;
        min = 0;
        hou = 0;
        // A GameObject named CountDowntimer with a GUIText must exist in the first scene. Font
        // size follows screen width, e.g. 1920 pixels gives 32.
        displaytimer = GameObject.Find("CountDowntimer").GetComponent<GUIText>();
        displaytimer.fontSize = Screen.width / 60;
        // Both keys are seeded so that later reads always get an id list, even when empty, instead
        // of a missing key.
        if (!PlayerPrefs.HasKey("ulevelss"))
        {
            PlayerPrefs.SetString("ulevelss", "");  //to store all levels which are downloaded from parse 
        }
        if (!PlayerPrefs.HasKey("createulevels"))
        {
            PlayerPrefs.SetString("createulevels", "");  //to store all levels created : intialize empty string if no keys present
        }



        // Fetches the server's version text one frame later, so currentVersion stays unset until
        // then.
        StartCoroutine("getCurrentVerion");
    }

    /// <summary>
    /// id is the PlayerPrefs key of a saved level when local is true, and otherwise the path
    /// appended to levelServerUrl. Without a network connection a server load returns here, while a
    /// local load goes on.
    /// </summary>
    public void getLevelDataAt(string id, bool local)
    {
    if (Application.internetReachability == NetworkReachability.NotReachable)
    {


            print("no internet connection Error..");
		
		
		loadingscreen.gameObject.SetActive (false);
		if (!local) return;
    }

    print("InterNet..?" + Application.internetReachability);
         
        // Destroys every object of the current layout, always taking index 0, until the shared
        // list is empty.
        while (MainView.allobjs.Count>0)
        {
            Destroy(MainView.allobjs[0]);
            MainView.allobjs.RemoveAt(0);
        }
       
       
        // Stored statically because loadMyObjectsAfterSceneLoad later records this id as
        // downloaded.
        levelpath = id;
        if (local)
        {
            Debug.Log("started loading Locallll level xml..." + levelpath + " data=" + PlayerPrefs.GetString(levelpath));
            XmlDocument xmlDoc1 = new XmlDocument();
            // With no resolver set, external DTDs and entities referenced by the XML are not
            // fetched.
            xmlDoc1.XmlResolver = null;
            // Malformed saved XML throws here, and the exception is not caught.
            xmlDoc1.LoadXml(PlayerPrefs.GetString(levelpath));
            parseLevelXMLAndCreateObjs(xmlDoc1);
        }
        else
        {
            ShowLoading();
            Debug.Log("started loading Serverrrrr level xml....w8");
            StartCoroutine(downloadLevel());
        }
    }

    /// <summary>
    /// Yields once, so the request starts on the frame after ShowLoading. GetResponse and ReadToEnd
    /// then run synchronously within that frame. Network, XML and missing-attribute errors are all
    /// logged, and the loading screen is hidden in every case.
    /// </summary>
    System.Collections.IEnumerator downloadLevel()
    {
        yield return null;
        try
        {
            using (WebResponse resp = WebRequest.Create(levelServerUrl + levelpath).GetResponse())
            using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(reader.ReadToEnd());
                parseLevelXMLAndCreateObjs(xmlDoc);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("level download failed: " + e.Message);
        }
        HideLoading();
    }

    /// <summary>
    /// Keeps at most the first 80 characters of the version response, or an empty string on any
    /// failure.
    /// </summary>
    System.Collections.IEnumerator getCurrentVerion()
    {
        yield return null;
        currentVersion = GetHtmlFromUri(levelServerUrl + "version");
        print("current version=" + currentVersion);
    }




    void ShowLoading()
    {
	
	
        loadingscreen.gameObject.SetActive (true);
	
    }
    void HideLoading()
    {
		
		
        loadingscreen.gameObject.SetActive(false);
		
    }
    /// <summary>
    /// Set by parseLevelXMLAndCreateObjs and consumed by loadMyObjectsAfterSceneLoad.
    /// </summary>
    public static XmlNodeList allnodes;
    /// <summary>
    /// Parses xmlDoc, sets skybox number and level distance
    /// and stores all available object child nodes to allnodes to create objects when scene is loaded,
    /// since we cant create objects if scene is not loaded.
    /// </summary>
    private void parseLevelXMLAndCreateObjs(XmlDocument xmlDoc)
    {
        print("level loaded and skyno before==" + Menu.skyboxnumber);
        allnodes = xmlDoc.GetElementsByTagName("el"); // array of the level nodes.
        XmlNodeList levelitems = xmlDoc.GetElementsByTagName("levels");
        // The skyno attribute of the first <levels> element holds "sky_distance", the same format
        // getallobj_str writes. For example, "3_2" gives skybox 3 and distance 2. A missing
        // element or attribute, or a value without an underscore, throws.
        string[] skylvldist = levelitems[0].Attributes.GetNamedItem("skyno").Value.Split('_');
        Menu.skyboxnumber = int.Parse(skylvldist[0]);
        Menu.lvldistance = int.Parse(skylvldist[1]);

        print("level loaded and skyno==" + Menu.skyboxnumber + " end distanceis=" + Menu.lvldistance);
        Debug.Log("found all objects in XMl= " + allnodes.Count);
		
        if (prevCreated.lvledit)
        {
            print("rrr");
        }

    }

    /// <summary>
    /// Needs allnodes from an earlier parse. Each el node names a prefab under Resources/OBJECTS
    /// and gives its x, y and z rotation. The instance joins MainView.allobjs and, in edit mode,
    /// RTController.InventortList.
    /// </summary>
    public static void loadMyObjectsAfterSceneLoad()
    {     
        foreach (XmlNode nodeitem in allnodes)
        {

            string pathName = nodeitem.Attributes.GetNamedItem("name").Value;
            string pathXPos = nodeitem.Attributes.GetNamedItem("xx").Value;
            string pathYPos = nodeitem.Attributes.GetNamedItem("yy").Value;
            string rotz = nodeitem.Attributes.GetNamedItem("rotz").Value;

            GameObject nodeg = Instantiate(Resources.Load("OBJECTS/" + pathName), new Vector3(float.Parse(pathXPos), float.Parse(pathYPos), 0), Quaternion.identity) as GameObject;
            nodeg.transform.eulerAngles = new Vector3(0, 0, float.Parse(rotz));
            // Without this rename the instance would carry Unity's "(Clone)" suffix, and
            // getallobj_str would save a name that no longer matches the prefab path.
            nodeg.name = pathName;
            MainView.allobjs.Add(nodeg);
            if (prevCreated.lvledit) RTController.InventortList.Add(nodeg);

        }

        Debug.Log(" before setting lvl dist " + GameObject.Find("LevelComplete_End") + " and " + GameObject.Find("Endpoint" + Menu.lvldistance));
        // Moves the level's finish object to the endpoint matching the parsed distance, e.g.
        // distance 2 uses Endpoint2. That endpoint must exist whenever LevelComplete_End does.
        if (GameObject.Find("LevelComplete_End"))
        {
            GameObject.Find("LevelComplete_End").transform.position = GameObject.Find("Endpoint" + Menu.lvldistance).transform.position;
            Debug.Log(" levelEndPoint position has been set to " + Menu.lvldistance);

        }

        print(PlayerPrefs.GetString("ulevelss") + "...levelpath" + levelpath);
        //store all downloaded levels here..
        if (!PlayerPrefs.GetString("ulevelss").Contains(levelpath)) //to handle duplictaion..while reloading level from another level play.
        {
            print("loadMyObjectsAfterSceneLoad saved levelcodes in local database=" + PlayerPrefs.GetString("ulevelss"));
            print(PlayerPrefs.GetString("ulevelss").Length + "    Length");
            // A list shorter than two characters counts as empty, so the first id goes in without
            // a separator: "" becomes "483921", then "483921_572183".
            if (PlayerPrefs.GetString("ulevelss").Length < 2)
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + levelpath);

            }
            else
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + "_" + levelpath);

            }

            //store skyno data
            PlayerPrefs.SetInt(levelpath + "skyboxnumber", Menu.skyboxnumber);

        }




    }

    /// <summary>
    /// Serializes the current layout under a new random id and PUTs it to levelServerUrl plus that
    /// id. The request runs synchronously and only sets Uploaddone or UploadError, which
    /// UpdateMeForUploadXMLParse acts on in the next Update.
    /// </summary>
    public void UploadXMLDataToParse()
    {
        string name = PlayerPrefs.GetString(PlayerPrefManager.Last_UserName).Replace(" ", "");

        name = name.Replace(" ", "");
        UploadError = false;
        Uploaddone = false;
        _FileName = randomIDGenerator();
        XmlizedString = getallobj_str();
        bytes = StringToUTF8ByteArray(XmlizedString);
        ShowLoading();
        try
        {
            WebRequest req = WebRequest.Create(levelServerUrl + _FileName);
            req.Method = "PUT";
            using (Stream body = req.GetRequestStream())
            {
                body.Write(bytes, 0, bytes.Length);
            }
            req.GetResponse().Close();
            Uploaddone = true;
        }
        catch (Exception e)
        {
            Debug.LogError("upload failed: " + e.Message);
            UploadError = true;
        }
    }

    private byte[] bytes;
    public static string _FileName;

    public bool UploadError;
    public bool Uploaddone;
 

    /// <summary>
    /// Called from every Update. On success it hides the loading screen, logs the id in lastlevel,
    /// refreshes MainView's level list and shows the publish panel. It records a new id in
    /// createulevels with its skybox, distance and user name, and marks it published. On failure it
    /// hides the loading screen and saves the level locally. Each flag is cleared first, so the
    /// work runs once per upload.
    /// </summary>
    void UpdateMeForUploadXMLParse()
    {
        if (Uploaddone)
        {
            Uploaddone = false;
            if (loadingscreen)
            {
                loadingscreen.SetActive(false);
            }
            // Unlike the other lists, lastlevel always gets an underscore before the id, even when
            // it is empty.
            PlayerPrefs.SetString("lastlevel", PlayerPrefs.GetString("lastlevel") + "_" + _FileName);

            MainView.mee.checkLevels();

            print("xml saving done in server" + _FileName);
            LevelEditorController.instance.ShowPublish(_FileName + "");
            if (!PlayerPrefs.GetString("createulevels").Contains(_FileName))
            {
                print("saved level in local database=" + PlayerPrefs.GetString("createulevels"));
                if (PlayerPrefs.GetString("createulevels").Length < 2)
                {
                    PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);

                }
                else
                {
                    PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);

                }

                //store skyno data
                PlayerPrefs.SetInt(_FileName + "skyboxnumber", Menu.skyboxnumber);
                PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
                PlayerPrefs.SetString(_FileName + "uname", PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));


            }
            // Set even when the id was already listed, so a re-upload is also marked published.
            PlayerPrefs.SetString(_FileName + "ispublished", "true");
            print("dana allcreatedlevels stored=" + PlayerPrefs.GetString("createulevels") + " ispublished data=" + _FileName + "ispublished");




            print("storeToServer success...");
        }
        else if (UploadError)
        {
            UploadError = false;
            if (loadingscreen)
            {
                loadingscreen.SetActive(false);
            }
            localSaveFun();
            localSaveFun();
        }
    }


    private byte[] StringToUTF8ByteArray(string pXmlString)
    {
        return new UTF8Encoding().GetBytes(pXmlString);
    }

    /// <summary>
    /// when webplayer couldsnt upload datato parse then save to local db
    /// </summary>
    void localSaveFun()
    {
        PlayerPrefs.SetString(_FileName, XmlizedString);

        
       
        if (!PlayerPrefs.GetString("createulevels").Contains(_FileName))
        {
            print("saved prev level in local database=" + PlayerPrefs.GetString("createulevels"));
            if (PlayerPrefs.GetString("createulevels").Length < 2)
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);

            }
            else
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);

            }
            PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
            PlayerPrefs.SetString(_FileName + "ispublished", "false");
            PlayerPrefs.SetString(_FileName + "uname", PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));
            prevCreated.overwriteLevelName = _FileName;
            prevCreated.lvledit = true;
        }
        print("saved to local =" + PlayerPrefs.GetString("createulevels") + " " + _FileName + "uname=" + PlayerPrefs.GetString(_FileName + "uname"));
    }


    /// <summary>
    /// Six digits, each from 1 to 8 because the int form of Random.Range excludes its maximum, e.g.
    /// "381274".
    /// </summary>
    string randomIDGenerator()
    {
        return UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() +
        UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString();
    }

    /// <summary>
    /// Builds the level XML by string concatenation in the form parseLevelXMLAndCreateObjs reads,
    /// e.g. &lt;levels skyno='3_2'&gt;&lt;el name='Ramp' xx='4.5' yy='-1' rotz='90'
    /// /&gt;&lt;/levels&gt;. Destroyed objects still in the list compare equal to null and are
    /// skipped.
    /// </summary>
    string getallobj_str()
    {
        string allobject_tobe_saved = "<levels skyno='" + Menu.skyboxnumber + "_" + Menu.lvldistance + "'>";


        print("getAllObjs=" + MainView.allobjs.ToString() + "_" + MainView.allobjs.Count.ToString());
        foreach (GameObject obj in MainView.allobjs)

            if (obj)//sometimes destroyed obj has dbnull
            {
                allobject_tobe_saved += "<el name='" + obj.name + "' xx='" + obj.transform.position.x + "' yy='" + obj.transform.position.y + "' rotz='" + obj.transform.eulerAngles.z + "' />";
            }
        allobject_tobe_saved += "</levels>";
        Debug.Log("Saving XML=" + allobject_tobe_saved);

        return allobject_tobe_saved;
    }



    // Update is called once per frame
    void Update()
    {

        UpdateMeForUploadXMLParse();


        if (Input.GetMouseButtonDown(0))
        {
        }


        if (dialychallenge)
        {
            dialychallenge = false;
            sec = 60;
            min = 59;
            hou = 23;
        }


        // Counts sec down by frame time. When its floor reaches 0 and minutes remain, sec refills
        // to 60 and one minute is taken. Whenever min is 0, an hour is taken and min refills to
        // 60, unless hou would go negative, in which case it is held at 0. From 0:1:0.4, the first
        // branch gives 0:0:60, and the second leaves it at 0:0:60 as hou is held at 0.
        if (startime)
        {
            sec -= Time.deltaTime;
            if (Mathf.Floor(sec) == 0)
            {
                if (min != 0)
                {
                    sec = 60;
                    min -= 1;
                }
            }
            if (min == 0)
            {
                hou -= 1;
                if (hou < 0)
                {
                    hou = 0;
                }
                else
                {

                    min = 60;
                }
            }

            timedis = hou + ":" + min + ":" + Mathf.Floor(sec);
            displaytimer.text = timedis;
        }


        // startime is recomputed from sec on every frame, so the countdown halts at or below zero.
        // It resumes only after something, such as dialychallenge, makes sec positive.
        if (sec <= 0)
        {
            startime = false;
        }
        else
        {
            startime = true;
        }
    }
    void gomenuf()
    {
        Application.LoadLevel("Menu");

    }


    /// <summary>
    /// Returns at most the first 80 characters that one Read call yields, and only for status 200
    /// to 298. Any other status gives an empty string. Any exception also gives an empty string,
    /// including the WebException that HttpWebRequest raises for error statuses.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document feel free to 
                        //adjust (probably stay under 300)
                        char[] cs = new char[80];
                        int count = reader.Read(cs, 0, cs.Length);
                        for (int i = 0; i < count; i++)
                        {
                            html += cs[i];
                        }
                    }
                }
            }
        }
        catch
        {
            return "";
        }
        return html;
    }


    /// <summary>
    /// Set in Start and rewritten by each Update. While it is false, the countdown neither ticks
    /// nor redraws.
    /// </summary>
    static public bool startime = false;

    string[] atoz = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "k", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

}
