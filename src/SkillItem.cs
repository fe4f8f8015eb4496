/*
 * Fills a skill entry: SetData sets the sprite by name and the label's text, body color and NGUI
 * effect color.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour {

    public UILabel Lable;
    public UISprite spring;
	void OnEnable(){
    

	}

    /// <summary>
    /// 设置文字光晕
    /// </summary>
    /// <param name="outline">轮廓颜色</param>
    /// <param name="ColorTint">文字颜色</param>
    /// <param name="lableText">文本内容</param>
    /// <param name="springName">图片路径</param>

	public void SetData(Color outline,Color ColorTint,string lableText,string springName){

        spring.spriteName = springName;

        Lable.text = lableText;
        Lable.effectColor = outline;
        Lable.color = ColorTint;
        // The effect offset is fixed at two units on each axis, whatever colors are passed in.
        Lable.effectDistance = new Vector2(2, 2);
}
	
}
