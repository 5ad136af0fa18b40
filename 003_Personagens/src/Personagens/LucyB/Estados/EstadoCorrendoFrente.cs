/*
 * Lucy's forward run. On entry it starts a constant horizontal speed, spawns a dash spark and
 * plays a dash sound. While running it fills Gana at a fixed frame interval, advances physics and
 * plays footsteps on three animation frames. All tuning values come from the LucyB constants.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoCorrendoFrente : EstadoPersonagem
    {
        public EstadoCorrendoFrente(Personagem personagem) : base("CorrendoFrente", "Dash03Corre", personagem) { }

        /// <summary>
        /// Each of these properties looks the key up again on every access, so a changed constant
        /// takes effect on the next read.
        /// </summary>
        private float VelocidadeHorizontal => Constantes.LucyB.Float("CorrendoFrente.VelocidadeHorizontal");

        private int FrequenciaGana => Constantes.LucyB.Int("CorrendoFrente.FrequenciaGana");

        private int EncherGana => Constantes.LucyB.Int("CorrendoFrente.EncherGana");

        private int FramePrimeiroPasso => Constantes.LucyB.Int("CorrendoFrente.FramePrimeiroPasso");

        private int FramePassoEsquerda => Constantes.LucyB.Int("CorrendoFrente.FramePassoEsquerda");

        private int FramePassoDireita => Constantes.LucyB.Int("CorrendoFrente.FramePassoDireita");

        /// <summary>
        /// From the run she can attack, jump or stop running. Walking, guarding and dashing are not
        /// in the list.
        /// </summary>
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
            // The run speed goes in the first AplicarFisica slot. The other five physics values
            // are zeroed.
            personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
            // The spark gets the opposite of ViradoParaDireita.
            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        /// <summary>
        /// X friction is set to 1, keeping Y, only if the absolute X speed still equals the run
        /// speed on exit. Any exit that has already changed the speed leaves friction alone.
        /// </summary>
        public override void Finalizar()
        {
            if (System.Math.Abs(personagem.Velocidade.X) == System.Math.Abs(VelocidadeHorizontal))
                personagem.Atrito = new Vector2(1, personagem.Atrito.Y);
        }

        public override void Update(int frameAtual)
        {
            // Gana grows on every frame that is a multiple of FrequenciaGana. For example, with
            // frequency 10 and fill 2, it gains 2 on frames 10, 20 and 30. A frequency of 0 would
            // throw DivideByZeroException.
            if (frameAtual % FrequenciaGana == 0)
                personagem.Gana += EncherGana;

            personagem.AtualizarFisica();

            // The footstep checks use the sprite's animation frame, not the frameAtual argument.
            if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePrimeiroPasso ||
                personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoEsquerda ||
                personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoDireita)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Passo (Salto Alto) 1").Play();
        }
    }
}
