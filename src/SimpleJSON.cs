// The SimpleJSON namespace, imported by AIController and AccountManager, which use nothing from it.
namespace SimpleJSON
{
}
