/*
 * One entry of a menu's back stack: the screen that opened it adds to MenuPop what undoes it, and
 * PopMenu runs those actions when the player goes back.
 */
using System;

public class MenuAct
{
	public event Action MenuPop;

	public void PopMenu()
	{
		if (MenuPop != null)
			MenuPop();
	}
}
