/*
 * Lucy's second intro sequence. Control stays locked, one voice line is chosen by the adversary's
 * type on the FrameFala frame, and the state ends itself on a fixed frame.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoApresentacao2 : EstadoPersonagem
    {
        private readonly FalaEstado falaNormal = new FalaEstado("049", 4);
        private readonly FalaEstado falaCristiano = new FalaEstado("050", 4);
        private readonly FalaEstado falaLucyB = new FalaEstado("051", 4);

        public EstadoApresentacao2(Personagem personagem) : base("Apresentacao2", "ApresentacaoPlayer02", personagem)
        {
        }

        /// <summary>
        /// FrameFala is a float, so frameAtual is converted to float for the equality test and the
        /// line plays only on a frame that matches exactly.
        /// </summary>
        private float FrameFala { get { return Constantes.Lucy.Float("Apresentacao2.FrameFala"); } }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameFala)
            {
                // PersonagemCristiano and PersonagemLucyB each get their own line. Any other
                // adversary gets falaNormal.
                if (adversario is PersonagemCristiano)
                    personagem.ControladorFalas.ReproduzirFala(falaCristiano);
                else if (adversario is PersonagemLucyB)
                    personagem.ControladorFalas.ReproduzirFala(falaLucyB);
                else
                    personagem.ControladorFalas.ReproduzirFala(falaNormal);
            }

            // The switch to Gingando happens only when frameAtual equals 226 exactly, independent
            // of AnimacaoChegouAoFim.
            if (frameAtual == 226)
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
