/*
 * A View subclass with no members of its own.
 */
using UnityEngine;

public class OnLoadingView : View
{

	
	
}
