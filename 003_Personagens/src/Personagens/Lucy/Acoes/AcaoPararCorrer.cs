/*
 * Always reports the stop-running action as executed, with no check of control, ground or frame,
 * and returns the inherited state id each time.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPararCorrer : AcaoPersonagem
    {
        public AcaoPararCorrer(Personagem personagem) : base("PararCorrer", "ParandoCorrer", "SoltarFrenteCorrida", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao
                       {
                           FoiExecutada = true,
                           IdEstado = IdEstado
                       };
        }
    }
}
