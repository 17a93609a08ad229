// Stand-in for LeanTween's LeanTweenType (Dented Pixel): the easing curves the scripts choose.
public enum LeanTweenType { linear, easeInQuad, easeInOutExpo, easeInBack, easeSpring }
