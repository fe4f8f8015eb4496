/*
 * Each time it is enabled, it writes one fixed multi-line text with bracketed colour tags into the
 * label, replacing what was there. The text does not depend on any data, and Update does nothing.
 */
using UnityEngine;

/// <summary>
/// 系统提示显示
/// </summary>
public class SystemNoticeView : MonoBehaviour {

    public UILabel lable;

	// Use this for initialization
	public SystemNoticeView () {
	}


    void OnEnable()
    {
        SetText();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void SetText()
    {
        // Lines are separated by \r\n, and each "[-]" ends the colour opened before it.
        lable.text = "[00ff00]New Label[-]\r\n" +
           "sdasdadadadsadasdaaaaaaaaaaaaaaaaasadsadadasdawweweww\r\n" +
            "[eeff00]sdssdssd[-]\r\n"+
            "[ff0000]sdfsffsssssssssssssssssssssdfsdfsdfsfsdffsdfsdfsfsdfsdfsfsdfs\r\n" +
            "[334455]sdsdddvfdsbdbsdfsbsdfshjkksadnfvnlaskjdlfvaskdjfovksadvksnakdvnknadkvnkandkvnkjasdkvnkandsvknkasndvknkandvknaskdnvknakdnvknsakdvnkasndkvnkandskvnksndvnksdnvknaksnkvdkasnkvksdkvakk";
    }
}
