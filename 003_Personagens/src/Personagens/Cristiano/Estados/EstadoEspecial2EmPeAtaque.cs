/*
 * Standing special 2 attack. On entry it locks control, sets vertical friction from constants and
 * calls CorrigirLado(false). On FrameImpulso it applies the configured horizontal and vertical
 * impulse and plays two sounds. Every frame it advances physics, and once Y reaches or passes
 * AlturaChao it switches to Especial2EmPePousando. The state is marked Especial and DeAtaque.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Estados;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial2EmPeAtaque : EstadoPersonagem
    {
        public EstadoEspecial2EmPeAtaque(Personagem personagem) : base("Especial2EmPeAtaque", "Especial02Ataca", personagem)
        {
            Especial = true;
        }
        
        /// <summary>
        /// This and the other tuning values below are read from the Cristiano constants on each
        /// get, not cached.
        /// </summary>
        private float AtritoVertical
        {
            get { return Constantes.Cristiano.Float("Especial2EmPeAtaque.AtritoVertical"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Cristiano.Float("Especial2EmPeAtaque.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Cristiano.Float("Especial2EmPeAtaque.ImpulsoVertical"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Cristiano.Int("Especial2EmPeAtaque.FrameImpulso"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                {
                    new FalaEstado("RA2", 2),
                    new FalaEstado("RA5", 2),
                    new FalaEstado("RA8", 2),
                    new FalaEstado("RA9", 2)
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Horizontal friction is set to 0 and only the vertical component comes from
            // AtritoVertical.
            personagem.Atrito = new Vector2(0, AtritoVertical);
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            // Exact frame match, so the impulse and both sounds happen once, on the Update whose
            // frameAtual equals FrameImpulso.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            personagem.AtualizarFisica();

            // This check runs on every Update, before and after FrameImpulso alike, and is this
            // state's only exit; it does not wait for the animation to end.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Especial2EmPePousando");
            }
        }
    }
}
