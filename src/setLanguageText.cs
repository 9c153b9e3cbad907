/*
 * Finds a Text or TextMesh on its object and records its font size. On each enable it calls
 * setText at once, or 0.5 s later when needDelay is set; the language event handler likewise calls
 * it after 0.5 s. setTextOld turns underscores in textFrmXml into line breaks and writes the
 * result with the recorded font size.
 */
using UnityEngine;
using UnityEngine.UI;

public class setLanguageText :
MonoBehaviour
{
	#region Variables
	public string txtAttribute = string.Empty;
	Text txtRef;
	TextMesh 	TextReff;
	string textFrmXml;
	public bool isFB_Txt;
	public bool isButton;
	public bool needDelay;
	public bool isScalabel=true;
	int myIntFontSize;
	#endregion
	#region Protected & Private Methods
	void Awake()
	{
	}
	
	
	// Use this for initialization
	void Start ()
	{
		

		if(txtAttribute.Equals(string.Empty))
			txtAttribute = this.gameObject.name;
		if ( gameObject.GetComponent<Text>()) 
		{ 
			txtRef = GetComponent<Text>(); 
		}
		else if (gameObject.GetComponent<TextMesh>())
		{ TextReff = GetComponent<TextMesh>();}
	}

	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnEnable()
	{
		// OnEnable runs before Start the first time, so the components are fetched here too.
		if( txtRef == null && gameObject.GetComponent<Text>())
		{ 
			txtRef = GetComponent<Text>(); 
		}
		else if (TextReff == null && gameObject.GetComponent<TextMesh>())
		{ TextReff = GetComponent<TextMesh>(); }

		if(txtRef!=null)
		{
			myIntFontSize=txtRef.fontSize;
		}
		if(TextReff!=null)
		{
			myIntFontSize=TextReff.fontSize;
		}

		if (!needDelay) {
			setText ();
		} else {
			Invoke ("setText", 0.5f);
		}
	}

	void OnDisable()

	{
	}



	public void setText()
	{
	}
	
	


	public void setTextOld()
	{
		if(isFB_Txt){
			txtAttribute=this.gameObject.name;
		}
		if(!string.IsNullOrEmpty(textFrmXml)){
			// For example, "Tap_to_start" becomes three lines: Tap, to, start.
			string[] split = textFrmXml.Split('_');
			textFrmXml=split[0];
			if(split.Length > 1)
			{
				for(int i =1;i<split.Length;i ++)
				{
					textFrmXml=textFrmXml+"\n"+split[i];
				}
			}
			
			if(txtRef!=null){
				txtRef.fontSize=myIntFontSize;
			}
			if(TextReff!=null){
				TextReff.fontSize=myIntFontSize;
			}
			if(txtRef!=null){
				txtRef.text = textFrmXml;
			}
			if(TextReff!=null){
				TextReff.text = textFrmXml;
			}
		}
	}
	#endregion
	#region Event Handler
	public void languageSetupEventHandler()
	{
		Invoke("setText",0.5f);
	}
	#endregion
}
