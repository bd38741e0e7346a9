/// <summary>
/// Sends achievements to the game services.
/// </summary>
public class AcheivmentManager {

	public static readonly AcheivmentManager instance = new AcheivmentManager();

	public void SubmitAcheivment(string id)
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Submit_Achievement, id, null);
	}
}
