/*
 * Declares a comparison between a model and an update that returns a list of string triples.
 */
namespace Velvidor;

internal interface IChangesModel<TModel> where TModel : class
{
    List<Tuple<string, string, string>> CheckChanges(TModel update);
}
