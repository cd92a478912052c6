/*
 * Drives the in-game help screen: FAQ categories and answers, the user's support ticket, and bug
 * report submission. Init caches child objects, wires the buttons and posts two requests to the
 * server; their callbacks fill the FAQ list and choose whether the menu offers a bug report or the
 * open ticket. ShowScreens switches among the three panels, while the button handlers toggle the
 * menu panel alongside it. SubmitBug posts a report, and its callback shows a toast and, on
 * success, starts uploading the latest save against the new ticket.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Help : MonoBehaviour
{
    /// <summary>
    /// Set in Start, and filled lazily by GetInstance.
    /// </summary>
    private static Help _instance=null;
    private GameObject currentView;
    private GameObject faqView;
    private GameObject questionView;
    private GameObject questionContainer;
    private GameObject helpMenu;
    private GameObject supportTicketScreen;
    private GameObject submitBugScreen;
    private GameObject helpMenuOption;
    private GameObject bottomPanel;
    private GameObject bugReportBtn;
    private GameObject SupportTicketBtn;
    private GameObject FaqBtn;
    HelpModel helpModel;
    HelpSubmitBugView submitBugView;
    HelpSupportTicketView supportTicketView;
    /// <summary>
    /// Screen codes for ShowScreens; any other value, such as 0 or -1, hides all three panels.
    /// </summary>
    private readonly int FAQ_SCREEN = 1;
    private readonly int SUBMIT_BUG_SCREEN = 2;
    private readonly int VIEW_TICKET_SCREEN = 3;  
    public Help() { }

    private void Start()
    {
        _instance = this;
    }

    /// <summary>
    /// Must run before any callback. HelpMenuScreen is called ahead of GetInitialData because that
    /// callback toggles the bug report and ticket buttons HelpMenuScreen looks up. The object paths
    /// must match the hierarchy, or Find returns null and reading gameObject throws.
    /// </summary>
    public void Init(HelpSubmitBugView submitBugView, HelpSupportTicketView supportTicketView, HelpModel helpModel)
    {
        this.helpModel = helpModel;
        this.submitBugView = submitBugView;
        this.supportTicketView = supportTicketView;
        faqView = transform.Find("BottomPanel/FaqView").gameObject;
        questionView = transform.Find("BottomPanel/FaqView/QuestionsView").gameObject;
        questionContainer = transform.Find("BottomPanel/FaqView/QuestionsView/QuestionContainer").gameObject;
        helpMenu = transform.Find("BottomPanel/HelpMenu/HelpPanel/HelpMenuView").gameObject;
        supportTicketScreen = transform.Find("BottomPanel/SupportTicketView").gameObject;
        submitBugScreen = transform.Find("BottomPanel/ScrollView").gameObject;
        helpMenuOption = transform.Find("BottomPanel/HelpMenu").gameObject;
        bottomPanel = transform.Find("BottomPanel").gameObject;           
        int initialScreen=0;       
        supportTicketView.init();
        HelpMenuScreen();
        GetInitialData();
        GetFAQData();
        // Screen 0 matches none of the codes, so all three panels start hidden.
        ShowScreens(initialScreen);       
    }
    /// <summary>
    /// Requests the user's ticket state, identified by the customer ID in PlayerPrefs; the reply
    /// goes to GetInitialDataCallback.
    /// </summary>
    public void GetInitialData()
    {
        AjaxRequest ajax = new AjaxRequest();

        Dictionary<string, string> postVars = new Dictionary<string, string>();
        postVars.Add("action", "getSupportInitialData");
        postVars.Add("custid", PlayerPrefs.GetString("prefservercid"));

        ajax.Post(postVars, GetInitialDataCallback);
    }

    public void GetInitialDataCallback(WWW response)
    {
        SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(response.text);
        string jRaw = response.text;
        // JsonUtility maps the reply onto InitialSupportData by field name, so the JSON needs a
        // ticketData object carrying the TicketData fields.
        InitialSupportData supportData = JsonUtility.FromJson<InitialSupportData>(jRaw);
        helpModel.ticketData = supportData.ticketData;
        // An existing ticket with at least one message is drawn and replaces the bug report button
        // in the menu; otherwise only the bug report button is shown.
        if (helpModel.ticketData != null && helpModel.ticketData.messages.Count!=0)
        {
            supportTicketView.DrawTicket(helpModel.ticketData);
            bugReportBtn.SetActive(false);
            SupportTicketBtn.SetActive(true);
        }
        else
        {
            bugReportBtn.SetActive(true);
            SupportTicketBtn.SetActive(false);
        }
    }

    public void GetFAQData()
    {
        AjaxRequest ajax = new AjaxRequest();

        Dictionary<string, string> postVars = new Dictionary<string, string>();
        postVars.Add("action", "getFAQInitialData");
        postVars.Add("custid", PlayerPrefs.GetString("prefservercid"));
        ajax.Post(postVars, GetFAQInitialDataCallback);
    }
    /// <summary>
    /// Builds one button per FAQ category by cloning the HelperBtn template inside InfoPanel; each
    /// button's click draws that category's questions and swaps the category panel for the question
    /// view.
    /// </summary>
    public void GetFAQInitialDataCallback(WWW response)
    {
        GameObject infoPanel = faqView.transform.Find("InfoPanel").gameObject;
        GameObject helperBtn = infoPanel.transform.Find("HelperBtn").gameObject;
        GameObject canvas = GameObject.Find("GameCanvas");
        var node = SimpleJSON.JSON.Parse(response.text);

        var faqdata = node["faqData"];

        for (int i = 0; i < faqdata.Count; i++)
        {
            // category is declared inside the loop, so each click handler captures its own
            // category rather than the last one.
            var category = faqdata[i];
            // Create button
            GameObject newCategory = Instantiate(helperBtn);
            RectTransform rectMask = newCategory.GetComponent<RectTransform>();
            newCategory.transform.parent = infoPanel.transform;
            newCategory.transform.localScale = helperBtn.transform.localScale;
            // The clone's local position is set from this object's world position, with z set to
            // 0.
            rectMask.localPosition = new Vector3(transform.position.x, transform.position.y, 0);

            // Set active
            newCategory.SetActive(true);
            newCategory.name = "Category " + i;
            newCategory.transform.Find("Text").GetComponent<Text>().text = category["title"];
            newCategory.transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                DrawQuestions(category["questions"]);
                infoPanel.gameObject.SetActive(false);
                questionView.gameObject.SetActive(true);
            });
        }
    }

    /// <summary>
    /// Replaces the question list: every child except the template named Question is destroyed,
    /// then the template is cloned once per entry with its q and a texts.
    /// </summary>
    public void DrawQuestions(SimpleJSON.JSONNode QuestionData)
    {
        GameObject questionPanel = questionContainer.transform.Find("Question").gameObject;
        for (int i = 0; i < questionContainer.transform.childCount; i++)
        {
            GameObject child = questionContainer.transform.GetChild(i).gameObject;
            // Clones are named Question0, Question1 and so on, so this name test removes them on
            // the next call and keeps the template. Destroy takes effect at the end of the frame,
            // so indexing children during the loop still works.
            if (child.name != "Question")
            {
                Destroy(child);
            }
        }
        for (int i = 0; i < QuestionData.Count; i++)
        {
            var question = QuestionData[i];
            // Create button
            GameObject newQuestion = Instantiate(questionPanel);
            RectTransform rectMask = newQuestion.GetComponent<RectTransform>();
            newQuestion.transform.SetParent(questionContainer.transform);
            rectMask.localPosition = new Vector3(transform.position.x, transform.position.y, 0);
            newQuestion.transform.localScale = questionPanel.transform.localScale;
            // Set active
            newQuestion.SetActive(true);

            newQuestion.name = "Question" + i;
            newQuestion.transform.Find("QText").GetComponent<Text>().text = question["q"];
            newQuestion.transform.Find("AText").GetComponent<Text>().text = question["a"];
        }
    }

    /// <summary>
    /// Looks up the menu buttons and wires every navigation handler. Listeners are added, not
    /// replaced, so calling this again would run each handler twice per click.
    /// </summary>
    public void HelpMenuScreen()
    {
        GameObject infoPanel = helpMenu.transform.Find("HelpInfoPanel").gameObject;
        bugReportBtn = infoPanel.transform.Find("BugReportBtn").gameObject;
        SupportTicketBtn = infoPanel.transform.Find("SupportTicketBtn").gameObject;
        FaqBtn = infoPanel.transform.Find("FaqBtn").gameObject;
        GameObject bugReportHelpBtn = submitBugScreen.transform.Find("ReturnBtn").gameObject;
        GameObject supportTicketReturnBtn = supportTicketScreen.transform.Find("BugReportReturnBtn").gameObject;
        GameObject infoPanelScreen = faqView.transform.Find("InfoPanel").gameObject;
        GameObject QuestionsView = faqView.transform.Find("QuestionsView").gameObject;
        GameObject faqViewReturnBtn = faqView.transform.Find("FaqReturnBtn").gameObject;
        GameObject questionReturnBtn = questionView.transform.Find("BackToFaq").gameObject;


        FaqBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            helpMenuOption.gameObject.SetActive(false);
            ShowScreens(FAQ_SCREEN);
        });
        SupportTicketBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            helpMenuOption.gameObject.SetActive(false);
            ShowScreens(VIEW_TICKET_SCREEN);
        });
        bugReportBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            helpMenuOption.gameObject.SetActive(false);
            ShowScreens(SUBMIT_BUG_SCREEN);
        });
        bugReportHelpBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            submitBugScreen.gameObject.SetActive(false);
            helpMenuOption.gameObject.SetActive(true);
        });
        supportTicketReturnBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            supportTicketScreen.gameObject.SetActive(false);
            helpMenuOption.gameObject.SetActive(true);
        });
        // With the category list showing, return leaves the FAQ for the menu; from a question
        // list, it goes back to the categories.
        faqViewReturnBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (infoPanelScreen.activeSelf)
            {
                faqView.gameObject.SetActive(false);
                helpMenuOption.gameObject.SetActive(true);
            }
            else
            {
                infoPanelScreen.SetActive(true);
                QuestionsView.SetActive(false);
            }

        });
        // Back from questions re-shows the FAQ screen and its category panel.
        questionReturnBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            questionView.gameObject.SetActive(false);
            ShowScreens(FAQ_SCREEN);
            infoPanelScreen.gameObject.SetActive(true);

        });
    }

    private void ShowScreens(int ScreenToShow)
    {
        faqView.SetActive(ScreenToShow == FAQ_SCREEN);
        supportTicketScreen.SetActive(ScreenToShow == VIEW_TICKET_SCREEN);
        submitBugScreen.SetActive(ScreenToShow == SUBMIT_BUG_SCREEN);
    }
    /// <summary>
    /// Closes the open modal before posting the report with the stored user name and customer ID;
    /// the result arrives in SubmitBugCallback.
    /// </summary>
    public void SubmitBug(string report)
    {
        AjaxRequest ajax = new AjaxRequest();

        Dictionary<string, string> postVars = new Dictionary<string, string>();
        postVars.Add("action", "sendSupportMessage");
        postVars.Add("supportname", PlayerPrefs.GetString("playerusernamekey1234"));
        postVars.Add("supportmessage", report);
        postVars.Add("custid", PlayerPrefs.GetString("prefservercid"));
        ModalController.Instance().CloseModal();
        ajax.Post(postVars, SubmitBugCallback);
    }

    public void SubmitBugCallback(WWW response)
    {
        SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(response.text);
        // A failed request or a reply without a boolean "success" counts as a failure.
        bool success = node != null && node["success"].AsBool;
        // The ticket ID is read only on success and is passed along with the save upload.
        int ticketID = success ? Convert.ToInt32((string)node["ticketData"]["ticketID"]) : 0;
        string msg = string.Empty;
        if (success)
        {
            msg = Translation.TemplateReplace(Translation.GetText("bug-report-success"), new Dictionary<string, string>() { { "Bug Report", Translation.GetText("bug-report") } });
            // A save ID of -1 means no save exists, so nothing is uploaded. The file name is the
            // save prefix followed by the ID; when the application identifier contains the checked
            // package string, the customer ID is placed between them, joined by underscores.
            int saveId = Save.GetMostRecentSaveID(null);
            if (saveId != -1)
            {

                string customerId =  PlayerPrefs.GetString("prefservercid");
                string saveFileName = "SM2018_save_" + saveId;
                if (Application.identifier.Contains("com.jallevik.sm2018"))
                    saveFileName = "SM2018_save_" + customerId + "_" + saveId;
                Game.instance.upload.StartTicketFileUpload(saveFileName, saveId, ticketID);
            }
        }
        else
        {
            msg = Translation.TemplateReplace(Translation.GetText("bug-report-failure"), new Dictionary<string, string>() { { "Bug Report", Translation.GetText("bug-report") } });
        }

        // The toast appears in both cases, whether or not an upload was started.
        Helpers.ShowToast(msg);
    }
    public void SwitchToSubmitBug()
    {
        helpMenuOption.gameObject.SetActive(false);
        ShowScreens(SUBMIT_BUG_SCREEN);
    }
    /// <summary>
    /// Shows the bug report view only when view is its object; the ticket's input box and
    /// conversation panel are shown in every other case. The chosen view is kept in currentView.
    /// </summary>
    public void SwitchView(GameObject view)
    {
        submitBugView.gameObject.SetActive(view == submitBugView.gameObject);
        supportTicketView.transform.Find("InputBox").gameObject.SetActive(view != submitBugView.gameObject);
        supportTicketView.transform.Find("ConversationPanel").gameObject.SetActive(view != submitBugView.gameObject);
        currentView = view;

    }
    public void switchToHelpMenu()
    {
        // -1 matches no screen code, so this hides all three panels before bringing back the menu.
        ShowScreens(-1);      
        helpMenuOption.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the instance set in Start, or searches the scene and caches the result, which is
    /// null when no Help object exists.
    /// </summary>
    public static Help GetInstance()
    {

        if (_instance != null)
            return _instance;
        _instance = FindObjectOfType<Help>();
        return _instance;
    }


}
[Serializable]
public class FAQData
{
    public List<string> catTitle = new List<string>();
    public List<int> catCnt = new List<int>();
    public List<string> title = new List<string>();
    public List<string> answer = new List<string>();
}
public class FAQDataDownload
{
    public FAQData faqData;
}

/// <summary>
/// JsonUtility matches these fields by name against each entry of the ticket's messages array.
/// </summary>
[Serializable]
public class SupportMessage
{
    public bool isCust;
    public string message;
    public int timestamp;
}

[Serializable]
public class TicketData
{
    public List<SupportMessage> messages = new List<SupportMessage>();
    public int debug;
    public int ticketID;
    public int lastMessageTime;
    public int status;
}

/// <summary>
/// Wrapper whose single field matches the ticketData key at the top of the initial support reply.
/// </summary>
[Serializable]
public class InitialSupportData
{
    public TicketData ticketData;
}
