// Pente d'une plateforme de route
public enum PlatformSlope {
	None
}
