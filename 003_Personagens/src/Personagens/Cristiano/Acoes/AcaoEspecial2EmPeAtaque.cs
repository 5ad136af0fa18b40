/*
 * Gates the Especial2EmPeAtaque action: FoiExecutada starts unset and is set true only when the
 * character is airborne and controllable.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoEspecial2EmPeAtaque : AcaoPersonagem
    {
        public AcaoEspecial2EmPeAtaque(Personagem personagem) : base("Especial2EmPeAtaque", "Especial2EmPeAtaque", "TrafEspecial", personagem)
        {
            
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var retorno = new ExecucaoAcao { IdEstado = IdEstado };

            // On the ground, or while not controllable, the returned ExecucaoAcao still carries
            // IdEstado but FoiExecutada keeps its default value.
            if (!personagem.EstaNoChao && personagem.EstaControlavel)
            {
                retorno.FoiExecutada = true;
            }

            return retorno;
        }
    }
}
