using System;

/// <summary>
/// One FAQ entry of the "help" data: paragraphText holds "<faqq>question<faqa>answer".
/// </summary>
[Serializable]
public class paragraph
{
    public int dataID;
    public int paragraphID;
    public string paragraphText;
}
