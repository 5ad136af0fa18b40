/*
 * Plays a follow-up forward attack that counts as an attack state. Each update plays a cutting
 * sound on the configured frame and, when the animation ends, returns to Gingando. It supplies one
 * voice line to the base class.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafFrenteEmPeComplemento2 : EstadoPersonagem
    {
        public EstadoTrafFrenteEmPeComplemento2(Personagem personagem) : base("TrafFrenteEmPeComplemento2", "XTrafFrenteContinuaPega", personagem){}

        public override bool DeAtaque => true;

        private int FrameSom => Constantes.LucyB.Int("TrafFrenteEmPeComplemento2.FrameSom");

        protected override IList<FalaEstado> GerarFalasEstado()
        {
           return new List<FalaEstado>() {new FalaEstado("037", 3)}; 
        }

        public override void Update(int frameAtual)
        {
            // The equality test plays the sound once, and only if the controller passes through
            // that exact frame.
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
