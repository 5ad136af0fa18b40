/*
 * Runs Lourenco's forward run. Entry grants control, sets the run speed, and shows a dash spark
 * and sound. Each frame then adds Gana on a fixed period, advances physics, and plays a footstep
 * on two animation frames. The state has no exit of its own and relies on the listed actions, such
 * as PararCorrer, to leave it. On exit it sets horizontal friction to 1 if the speed still equals
 * the run speed.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoCorrendoFrente : EstadoPersonagem
    {
        private float VelocidadeHorizontal { get { return Constantes.Lourenco.Float("CorrendoFrente.VelocidadeHorizontal"); } }
        private int FrequenciaGana { get { return Constantes.Lourenco.Int("CorrendoFrente.FrequenciaGana"); } }
        private int EncherGana { get { return Constantes.Lourenco.Int("CorrendoFrente.EncherGana"); } }
        private int FramePassoEsquerdo { get { return Constantes.Lourenco.Int("CorrendoFrente.FramePassoEsquerdo"); } }
        private int FramePassoDireiro { get { return Constantes.Lourenco.Int("CorrendoFrente.FramePassoDireiro"); } }

        public EstadoCorrendoFrente(Personagem personagem) : base("CorrendoFrente", "Dash03Corre", personagem) { }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
								new FalaEstado("053", 2)
						};
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "PararCorrer"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(VelocidadeHorizontal);

            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita));

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Finalizar()
        {
            // Absolute values let a leftward run match as well. If another state's entry already
            // changed the horizontal speed, its friction is left untouched.
            if (System.Math.Abs(personagem.Velocidade.X) == System.Math.Abs(VelocidadeHorizontal))
            {
                personagem.Atrito = new Vector2(1, personagem.Atrito.Y);
            }
        }

        public override void Update(int frameAtual)
        {
            // FrequenciaGana must not be 0, because integer % by zero throws. With a frequency of
            // 10, EncherGana is added on every frame that is a multiple of 10.
            if (frameAtual % FrequenciaGana == 0)
            {
                personagem.Gana += EncherGana;
            }

            personagem.AtualizarFisica();
            // Footsteps follow the sprite's animation frame rather than frameAtual, so they track
            // the animation instead of the time spent in the state.
            if ((personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoEsquerdo) || (personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoDireiro))
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Passo 2").Play();
        }
    }
}
