/*
 * Runs Lourenco's standing special from the left wall. The character first waits with no physics
 * update until FrameImpulso. It then jumps off the wall with its own gravity, regains control at
 * FrameControlavel and steers with horizontal input. On landing it picks its finishing state from
 * how many times the release button was used during the special.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoEspecial2EmPeParedeDaEsquerda : EstadoPersonagem
    {
        public EstadoEspecial2EmPeParedeDaEsquerda(Personagem personagem)
            : base("Especial2EmPeParedeDaEsquerda", "Especial02Canto", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// Each of these values is looked up in Constantes.Lourenco on every access, under keys
        /// prefixed with this state's name, so tuning needs no code change.
        /// </summary>
        private float Gravidade
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaEsquerda.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaEsquerda.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaEsquerda.ImpulsoVertical"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lourenco.Int("Especial2EmPeParedeDaEsquerda.FrameImpulso"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lourenco.Int("Especial2EmPeParedeDaEsquerda.FrameControlavel"); }
        }

        private float AcrescimoVelocidadeHorizontal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaEsquerda.AcrescimoVelocidadeHorizontal"); }
        }

        /// <summary>
        /// Voice lines for this state, each given with a number.
        /// </summary>
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("045", 2),
                new FalaEstado("046", 2)
            };
        }

        /// <summary>
        /// The follow-ups are all Especial2EmPe variants, chosen by direction or by release.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPeBaixo",
                "Especial2EmPeCima",
                "Especial2EmPeFrente",
                "Especial2EmPeTras",
                "Especial2EmPeSolto"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Facing is forced to the right whatever the previous facing was.
            personagem.ViradoParaDireita = true;
        }

        public override void Update(int frameAtual)
        {
            // Before this frame nothing runs, not even AtualizarFisica.
            if (frameAtual >= FrameImpulso)
            {
                if (frameAtual == FrameImpulso)
                {
                    // The jump impulse and gravity are applied once, together with the wall-jump
                    // spark and sound.
                    personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                    telaLuta.InserirSpark(new PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                }

                // This sits inside the FrameImpulso branch, so control only returns if
                // FrameControlavel is not below FrameImpulso.
                if (frameAtual == FrameControlavel)
                {
                    personagem.EstaControlavel = true;
                }

                // Steering starts one frame after control returns. It runs before AtualizarFisica,
                // so the change is part of this frame's physics step.
                if (frameAtual > FrameControlavel)
                {
                    AjustarVelocidadeHorizontal();
                }

                personagem.AtualizarFisica();

                if (personagem.Posicao.Y >= cenario.AlturaChao)
                {
                    personagem.EstaNoChao = true;
                    personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                    personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

                    // The cast requires the character to be a PersonagemLourenco.
                    PersonagemLourenco personagemLourenco = (PersonagemLourenco)personagem;
                    // A count of 1 or more leads to PousandoTrafCimaEmPe, and 0 leads to
                    // Especial2EmPePousando.
                    personagem.ControladorEstados.TrocarEstado(personagemLourenco.VezesQueFezBotaoSoltoNoEspecial > 0 ? "PousandoTrafCimaEmPe" : "Especial2EmPePousando");
                    telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                }
            }
        }

        /// <summary>
        /// Adds a fixed amount to horizontal velocity on each frame a direction is held. With an
        /// AcrescimoVelocidadeHorizontal of 0.5, holding left for 4 frames lowers the X velocity by
        /// 2.0.
        /// </summary>
        private void AjustarVelocidadeHorizontal()
        {
            DirecaoSegurada direcaoHorizontalSegurada = GetDirecaoHorizontalSegurada();

            if (direcaoHorizontalSegurada == DirecaoSegurada.Nenhuma)
            {
                return;
            }

            float acrescimoVelocidade = direcaoHorizontalSegurada == DirecaoSegurada.Direita ? AcrescimoVelocidadeHorizontal : -AcrescimoVelocidadeHorizontal;
            personagem.Velocidade = new Vector2(personagem.Velocidade.X + acrescimoVelocidade, personagem.Velocidade.Y);
        }
    }
}
