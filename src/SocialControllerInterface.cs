/// <summary>
/// Receives the results of the posts SocialControllerPro makes.
/// </summary>
public interface SocialControllerInterface
{
	void authorizationFailed();
	void postSuccess();
	void postCanceled();
	void postFailed();
}
