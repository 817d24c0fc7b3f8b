/*
 * Stored licence file holding the package token and the card-terminal token.
 */
namespace LizenzServer.Models;

public class LizenzDatei
{
    public string PackageToken { get; set; }
    public string CardterminalToken { get; set; }
}
