/*
 * Special move: the character costs 200 Gana, puts the opponent into slow motion and leaps, with
 * the leap's impulse and gravity chosen by the held horizontal direction. On landing it branches
 * to a follow-up state if anything connected, or to a miss state if nothing did. Every timing and
 * physics value is read from Constantes under the Especial2EmPe keys.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial2EmPe : EstadoPersonagem
	{
        public EstadoEspecial2EmPe(Personagem personagem)
            : base("Especial2EmPe", "XEspecial01Comeca", personagem)
        {
            // Flags this state as a special move.
            Especial = true;
        }

        private int FrameImpulso { get { return Constantes.CristianoB.Int("Especial2EmPe.FrameImpulso"); } }

        private float GravidadeNormal { get { return Constantes.CristianoB.Float("Especial2EmPe.GravidadeNormal"); } }
        private float ImpulsoHorizontalNormal { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoHorizontalNormal"); } }
        private float ImpulsoVerticalNormal { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoVerticalNormal"); } }

        private float GravidadeTras { get { return Constantes.CristianoB.Float("Especial2EmPe.GravidadeTras"); } }
        private float ImpulsoHorizontalTras { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoHorizontalTras"); } }
        private float ImpulsoVerticalTras { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoVerticalTras"); } }

        private float GravidadeFrente { get { return Constantes.CristianoB.Float("Especial2EmPe.GravidadeFrente"); } }
        private float ImpulsoHorizontalFrente { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoHorizontalFrente"); } }
        private float ImpulsoVerticalFrente { get { return Constantes.CristianoB.Float("Especial2EmPe.ImpulsoVerticalFrente"); } }

        private int TotalFrames { get { return Constantes.CristianoB.Int("Especial2EmPe.TotalFrames"); } }
        private int InicioPausa { get { return Constantes.CristianoB.Int("Especial2EmPe.InicioPausa"); } }
        private int FimPausa { get { return Constantes.CristianoB.Int("Especial2EmPe.FimPausa"); } }

        /// <summary>
        /// Always counts as an attack, so opponents checking DeAtaque, such as the guard states,
        /// treat the whole move as a threat.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        protected override void OnInicializar()
        {
            CorrigirLado();
            personagem.EstaControlavel = false;

            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);

            // Subtracts 200 with no lower bound applied here.
            personagem.Gana -= 200;

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
            // Clears all motion so the character stands still until FrameImpulso.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // Player one triggers one frame later than player two. Example with InicioPausa 10:
            // player one applies the slow motion at frame 11, player two at frame 10. The slow
            // motion goes on the opponent, built from TotalFrames, InicioPausa and FimPausa.
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
            {
                adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }

            if (frameAtual == FrameImpulso)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                // The held direction is read once, at the impulse frame, so later input does not
                // change the arc.
                DirecionalSegurado direcional = GetDirecionalHorizontalSegurado();
                if (direcional == DirecionalSegurado.Frente)
                {
                    personagem.AplicarFisica(ImpulsoHorizontalFrente, ImpulsoVerticalFrente, 0, 0, 0, GravidadeFrente, true);
                }
                else if (direcional == DirecionalSegurado.Tras)
                {
                    personagem.AplicarFisica(ImpulsoHorizontalTras, ImpulsoVerticalTras, 0, 0, 0, GravidadeTras, true);
                }
                else
                {
                    personagem.AplicarFisica(ImpulsoHorizontalNormal, ImpulsoVerticalNormal, 0, 0, 0, GravidadeNormal, true);
                }

                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                // The Dash spark is given the opposite of the character's facing.
                telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                // Marks the character airborne so the rest of the game treats it as off the ground
                // for the length of the leap.
                personagem.EstaNoChao = false;
            }

            personagem.AtualizarFisica();

            // Before the impulse frame the character is still at ground height, so without the
            // frame guard this branch would end the move at once. Y at or past AlturaChao counts
            // as having reached the ground.
            if (frameAtual > FrameImpulso && personagem.Posicao.Y >= cenario.AlturaChao)
            {
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                // Snaps to the exact ground height so the character does not end up below the
                // floor.
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

                // Any one of a landed attack, body contact or a blocked hit is enough for the
                // follow-up. Otherwise the move ends in the miss state.
                if (AcertouAtaque || AcertouCorpo || AcertouDefesa)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial2EmPeComplemento", 0);
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("Especial2EmPeErro", 0);
                }
            }
        }
    }
}
